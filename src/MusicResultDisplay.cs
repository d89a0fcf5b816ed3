/*
 * Writes the three counts into its text, separated by spaces; for example, 1, 1, 1 gives "1 1 1".
 */
using TMPro;
using UnityEngine;

public class MusicResultDisplay : MonoBehaviour
{
    public void Init(int correctPositions, int wrongPosition, int wrongNote)
    {
        gameObject.GetComponentInChildren<TextMeshProUGUI>().text = $"{correctPositions} {wrongPosition} {wrongNote}";
    }
}
