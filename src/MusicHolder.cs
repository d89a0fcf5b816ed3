/*
 * Plays the button confirm clip once at full volume and pitch 1 through the current MusicHandler.
 */
using UnityEngine;

public class MusicHolder : MonoBehaviour
{
    public static MusicHolder instance;

    public AudioClip buttonConfirm;

    void Awake()
    {
        instance = this;
    }

    public void PlayButtonConfirm()
    {
        MusicHandler.currentHandler.PlayAudio(buttonConfirm, 1, 1, 1, true, false, false, false, 0.1f);
    }
}
