/*
 * Holds keyed values for DataBinding to read: an entry added from code with Add takes priority
 * over a serialized provider under the same key, and a key found in neither gives null.
 */
using UnityEngine;
using System.Collections.Generic;
using FullInspector;

public class DataSource : BaseBehavior<FullSerializerSerializer> {
    public Dictionary<string, DataProvider.Provider> values;
    protected Dictionary<string, object> fromCode = new Dictionary<string, object>();

    public static DataSource Ensure(GameObject go) {
        var ds = go.GetComponent<DataSource>();
        if (ds == null) {
            ds = go.AddComponent<DataSource>();
        }
        return ds;
    }

    public void Add(string key, object value) {
        // Dictionary.Add throws ArgumentException if the key was already added.
        fromCode.Add(key, value);
    }
    public object Get(string key) {
        object v = null;
        if (fromCode.TryGetValue(key, out v)) {
            return v;
        }
        DataProvider.Provider v2 = null;
        if (values != null && values.TryGetValue(key, out v2)) {
            return v2.GetRawValue();
        }
        return null;
    }
}
