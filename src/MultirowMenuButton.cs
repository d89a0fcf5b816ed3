/*
 * Reports its column and row to the buttonPressed callback when pressed.
 */
using UnityEngine;

public class MultirowMenuButton : MonoBehaviour
{
    public int x;
    public int y;
    public System.Action<int, int> buttonPressed;

    public void Press()
    {
        buttonPressed(x, y);
    }
}
