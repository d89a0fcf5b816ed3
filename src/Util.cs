/*
 * Shuffles a list in place with Fisher–Yates swaps, and returns every child of a transform to the
 * pool.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Util
{
    public delegate void VoidCallback();

    public static void ShuffleList<T>(ref List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            (list[i], list[j]) = (list[j], list[i]);
        }
    }

    public static void ReturnAllChildren(Transform parent)
    {
        // Walks backwards because Return unparents each child, which removes it from the list
        // being indexed.
        for (int i = parent.childCount - 1; i >= 0; i--)
            IxnenexPoolManager.Return(parent.GetChild(i).gameObject);
    }
}
