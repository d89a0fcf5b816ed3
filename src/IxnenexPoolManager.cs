/*
 * Reuses prefab instances. Create hands back an inactive instance of the same prefab, or
 * instantiates and records a new one. Return deactivates an instance and unparents it so it can be
 * handed out again.
 */
using System.Collections.Generic;
using UnityEngine;

public static class IxnenexPoolManager
{
    static readonly List<(GameObject prefab, GameObject inst)> instances = new List<(GameObject, GameObject)>();

    public static GameObject Create(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        var inst = instances.Find(i => i.prefab == prefab && !i.inst.activeSelf).inst;
        if (inst == null)
            instances.Add((prefab, inst = Object.Instantiate(prefab, position, rotation)));
        inst.transform.position = position;
        inst.SetActive(true);
        return inst;
    }

    public static void Return(GameObject inst)
    {
        inst.SetActive(false);
        inst.transform.SetParent(null);
    }
}
