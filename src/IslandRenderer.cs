/*
 * Holds the list of island tile objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class IslandRenderer : MonoBehaviour
{
    public List<GameObject> islandList = new List<GameObject>();
}
