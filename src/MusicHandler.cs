/*
 * Plays a clip on the object's AudioSource, or on a newly added one, with a random pitch in the
 * given range and an optional loop and fade-in. StopChannel fades a channel out before stopping
 * it. Awake makes the handler reachable through currentHandler.
 */
using DG.Tweening;
using UnityEngine;

public class MusicHandler : MonoBehaviour
{
    public static MusicHandler currentHandler;

    void Awake()
    {
        currentHandler = this;
    }

    public AudioSource PlayAudio(AudioClip clip, float volume, float minPitch, float maxPitch, bool oneShot, bool loop, bool fadeIn, bool newChannel, float fadeSeconds)
    {
        var channel = newChannel ? gameObject.AddComponent<AudioSource>() : gameObject.GetComponent<AudioSource>();
        channel.clip = clip;
        channel.pitch = Random.Range(minPitch, maxPitch);
        channel.loop = loop;
        // A fade-in starts at volume 0 and tweens up to the requested volume over fadeSeconds.
        channel.volume = fadeIn ? 0 : volume;
        if (oneShot)
            channel.PlayOneShot(clip, volume);
        else
            channel.Play();
        if (fadeIn)
            channel.DOFade(volume, fadeSeconds);
        return channel;
    }

    public void StopChannel(AudioSource channel, float fadeSeconds)
    {
        channel.DOFade(0, fadeSeconds).OnComplete(channel.Stop);
    }
}
