/*
 * Pools copies by prefab: pooled maps each prefab to its inactive copies, and prefabOf maps each
 * copy that Spawn handed out back to its prefab. Spawn reuses the copy at the front of that list,
 * or instantiates a new one when the list is empty. Recycle deactivates a copy and returns it to
 * its prefab's list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps inactive copies of each prefab, so that spawning reuses them instead of making new ones.
/// </summary>
public static class ObjectPool
{
    private static Dictionary<Component, List<Component>> pooled = new Dictionary<Component, List<Component>>();
    private static Dictionary<Component, Component> prefabOf = new Dictionary<Component, Component>();

    public static void CreatePool<T>(T prefab, int initialPoolSize) where T : Component
    {
        for (int i = 0; i < initialPoolSize; i++)
        {
            T obj = Object.Instantiate(prefab);
            obj.gameObject.SetActive(false);
            Pool(prefab).Add(obj);
        }
    }

    public static T Spawn<T>(T prefab) where T : Component
    {
        List<Component> list = Pool(prefab);
        T obj;
        if (list.Count > 0)
        {
            obj = (T)list[0];
            list.RemoveAt(0);
        }
        else
        {
            obj = Object.Instantiate(prefab);
        }
        prefabOf[obj] = prefab;
        obj.gameObject.SetActive(true);
        return obj;
    }

    public static void Recycle<T>(this T obj) where T : Component
    {
        obj.gameObject.SetActive(false);
        Component prefab;
        // Only copies that Spawn recorded go back to a pool. Recycling a copy twice, or recycling
        // an object that Spawn never returned, just deactivates it, so no list gets a duplicate.
        if (prefabOf.TryGetValue(obj, out prefab))
        {
            prefabOf.Remove(obj);
            Pool(prefab).Add(obj);
        }
    }

    private static List<Component> Pool(Component prefab)
    {
        if (!pooled.ContainsKey(prefab))
            pooled[prefab] = new List<Component>();
        return pooled[prefab];
    }
}
