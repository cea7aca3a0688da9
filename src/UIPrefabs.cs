/*
 * Keeps a registry of prefabs by string key spread across all UIPrefabs instances, with helpers
 * that instantiate a prefab and optionally parent it. Find walks the inherited instances
 * collection in order and returns the first match, so a key present in several instances resolves
 * to the earliest one. Each Make variant returns null when no instance has the key.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPrefabs : MultipleSerialize<UIPrefabs> {
    public Dictionary<string, Object> prefabs;

    public static Object Find(string key) {
        Object result;

        foreach(UIPrefabs instance in instances) {
            if(instance.prefabs.TryGetValue(key, out result)) {
                return result;
            }
        }

        return null;
    }

    public static Object Make(string key) {
        Object obj = Find(key);

        if(obj != null) {
            return GameObject.Instantiate(obj);
        }
        return null;
    }

    /// <summary>
    /// Also returns null when the spawned object has no T component, even though the object is
    /// still created.
    /// </summary>
    public static T Make<T>(string key, GameObject parent = null) where T : Component {
        Object prefab = Find(key);

        if(prefab != null) {
            GameObject spawn = GameObject.Instantiate(prefab) as GameObject;
            T component = spawn.GetComponent<T>();

            if(parent != null) {
                // Passing false for worldPositionStays keeps the prefab's local position, rotation
                // and scale relative to the new parent.
                spawn.transform.SetParent(parent.transform, false);
            }

            return component;
        }

        return null;
    }

   
    public static GameObject MakeGO(string key, GameObject parent) {
        Object prefab = Find(key);

        if(prefab != null) {
            GameObject spawn = GameObject.Instantiate(prefab) as GameObject;

            if(parent != null) {
                spawn.transform.SetParent(parent.transform, false);
            }

            return spawn;
        }

        return null;
    }
}
