/*
 * Keeps menu buttons in rows, gives each button its column and row, and moves a selection
 * indicator onto the selected button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamepadMultiRowMenu : MonoBehaviour
{
    public GameObject selectionIndicator;
    public int selectedX;
    public int selectedY;

    List<List<Selectable>> rows = new List<List<Selectable>>();

    /// <summary>
    /// Any rows up to the given one are created empty. For example, adding to row 2 of an empty
    /// menu makes three rows and gives the button x=0, y=2.
    /// </summary>
    public void Add(Selectable button, int row)
    {
        while (rows.Count <= row)
            rows.Add(new List<Selectable>());
        var menuButton = button.gameObject.GetComponent<MultirowMenuButton>();
        menuButton.x = rows[row].Count;
        menuButton.y = row;
        rows[row].Add(button);
    }

    public void ClearButtons(bool returnToPool, bool resetSelection)
    {
        if (returnToPool)
            rows.ForEach(row => row.ForEach(button => IxnenexPoolManager.Return(button.gameObject)));
        rows.Clear();
        if (resetSelection)
            selectedX = selectedY = 0;
    }

    public void RefreshIndicator()
    {
        // Throws when the rows have been cleared or the selected indices lie outside them.
        selectionIndicator.transform.position = rows[selectedY][selectedX].transform.position;
    }
}
