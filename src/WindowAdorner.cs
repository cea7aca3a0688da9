/*
 * Holds named sets of template objects and clones them onto a window on request. Start builds the
 * name lookup, keeping the first set when a name repeats.
 */
using UnityEngine;
using System.Collections.Generic;

public class WindowAdorner : SingletonSerialize<WindowAdorner>
{
    public AdornerSet[] sets;

    protected Dictionary<string, GameObject[]> allAdornerSets = new Dictionary<string, GameObject[]>();

    protected override void Start()
    {
        base.Start();

        if (sets != null)
        {
            foreach (AdornerSet set in sets)
            {
                if (!allAdornerSets.ContainsKey(set.name))
                    allAdornerSets.Add(set.name, set.objects);
            }
        }
    }

    /// <summary>
    /// Clones every object of each named set in the order given. A name repeated in names is cloned
    /// again, and an unknown name is logged and skipped.
    /// </summary>
    public List<GameObject> Adopt(GameObject parent, params string[] names)
    {
        List<GameObject> added = new List<GameObject>();
        GameObject[] set;

        foreach (string name in names)
        {
            if (allAdornerSets.TryGetValue(name, out set))
            {
                foreach (GameObject obj in set)
                {
                    GameObject clone = Instantiate(obj);
                    // The true flag keeps each clone's world position. Clones are activated, so
                    // inactive templates still produce visible clones.
                    clone.transform.SetParent(parent.transform, true);
                    clone.SetActive(true);
                    added.Add(clone);
                }
            }
            else
                Log.DebugServer("WindowAdorner did not find " + name);
        }

        return added;
    }

    [System.Serializable]
    public class AdornerSet
    {
        public string name;
        public GameObject[] objects;
    }
}
