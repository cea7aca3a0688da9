using UnityEngine;
using System.Reflection;
using FullInspector;

/// <summary>
/// Holds value bindings that are filled from DataSource components on this object and every
/// ancestor, so nearer sources win only if they install last.
/// </summary>
public class DataBinding : BaseBehavior<FullSerializerSerializer>
{
    public string[] defaults;
    public Binding[] bindings;



    public static DataBinding Ensure(GameObject go)
    {
        var binder = go.GetComponent<DataBinding>();
        if (binder == null)
            binder = go.AddComponent<DataBinding>();
        return binder;
    }
    /// <summary>
    /// Appends other after the existing defaults; a null on either side counts as empty, so the
    /// result is never null and duplicates are kept.
    /// </summary>
    public void AddDefaults(string[] other)
    {
        if (defaults == null
        )
            defaults = new string[0];
        if (other == null)
            other = new string[0];

        var n = defaults.Length + other.Length;
        var more = new string[n];

        int i = 0;
        for (; i < defaults.Length; i++)
        {
            more[i] = defaults[i];
        }
        for (int j = 0; j < other.Length; j++)
        {
            more[i] = other[j];
            i++;
        }
        defaults = more;
    }


    public class Binding
    {
        public string key;
        public DataBinder.Binder binder;

        public virtual void installValue(object value, UnityEngine.GameObject target)
        {
            binder.installValue(value, target);
        }
    }

    // the bind takes parent data context and child data context
    // local data context installs values

    protected void ProcessDataSource(GameObject go)
    {
        var dataGiver = go.GetComponent<DataSource>();
        if (dataGiver != null && bindings != null)
        {
            foreach (var childValue in bindings)
            {
                var pulledValue = dataGiver.Get(childValue.key);
                // the null check is essential to allow values above to pass thru.
                // the reason for this is that, for instance, within an inventory slot,
                // all the values for the inventory item asset, then applied above for the 
                // application of the values at the particular slot, consider an empty slot,
                // completely showing the results of the underlying asset, rather than surfacing
                // up the empty slot data if none is provided.
                if (pulledValue != null)
                {
                    // Values are always installed on this binder's own object, not on the ancestor
                    // that supplied them.
                    childValue.installValue(pulledValue, gameObject);
                }
            }
        }

        // Recursion happens even when go has no DataSource, so gaps in the hierarchy are skipped
        // rather than stopping the walk.
        var parent = go.transform.parent;
        if (parent != null)
        {
            ProcessDataSource(parent.gameObject);
        }
    }

    public void BindToDataSources()
    {
        ProcessDataSource(gameObject);
    }
}
