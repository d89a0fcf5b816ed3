/*
 * Records the name of the building type a tile holds.
 */
using UnityEngine;

public class IslandTile : MonoBehaviour
{
    public string buildingType;
}
