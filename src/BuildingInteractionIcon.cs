/*
 * Opens a building's interaction object when its icon receives a mouse press.
 */
using UnityEngine;

public class BuildingInteractionIcon : MonoBehaviour
{
    public IslandTile islandTile;
    public GameObject interaction;

    public void OnMouseDown()
    {
        interaction.SetActive(true);
    }
}
