/*
 * Keeps a static registry from default names to lists of binder and provider pairs, filled as each
 * instance starts, and applies those defaults to GameObjects. An entry with a null binder is an
 * alias: its provider value is read as another default name and resolved in turn. LoadDefault
 * installs every entry of a key onto the target, while GetFirstRawValue resolves only the first
 * entry to a raw object. Any lookup made before an instance's Start has run will not see that
 * instance's groups.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDefaults : MultipleSerialize<UIDefaults> {
    public class Default {
        public DataBinder.Binder binder;
        public DataProvider.Provider provider;
    }

    public class DefaultGroup {
        public string name;
        public Default[] values;
    }

    public DefaultGroup[] defaults;
    /// <summary>
    /// Shared by all instances; when two groups share a name, the one registered first wins and
    /// later ones are ignored.
    /// </summary>
    protected static Dictionary<string,Default[]> allValues = new Dictionary<string, Default[]>();

    public static bool HasDefault(string defaultKey) {
        return allValues.ContainsKey(defaultKey);
    }

    /// <summary>
    /// Each entry that completes overwrites result, so the returned flag reflects the last entry
    /// that did not throw: for [installs fine, alias to unknown key] it is false, for [alias to
    /// unknown key, installs fine] it is true.
    /// </summary>
    public static bool LoadDefault(string defaultKey, GameObject target) {

        bool result = false;
        Default[] defaults = null; 

        if(allValues.TryGetValue(defaultKey, out defaults)) {
            foreach(Default defaultValue in defaults) {

                try {
                    if(defaultValue.binder == null) {
                        /* IF BINDER IS NULL, THEN THE DEFAULT NAME VALUE IS ALSO A DEFAULT NAME KEY. RECURSE. */
                        string valueAsNewDefaultName = defaultValue.provider.GetRawValue() as string;
                        result = LoadDefault(valueAsNewDefaultName, target);
                    }
                   else {
                        defaultValue.binder.installValue( defaultValue.provider.GetRawValue(), target );
                        result = true;
                    }
                }
                catch(System.Exception) {
                    // A throwing binder or provider is logged and the loop moves on to the next
                    // entry without changing result.
                    Log.DebugServer("LoadDefault: Exception on key " + defaultKey + " and binder type " + (defaultValue.binder == null ? "null" : defaultValue.binder.ToString()));
                }
            }
        }

        if(!result) {
            Log.DebugServer("FAILED TO LOAD DEFAULT FOR " + defaultKey + " ON TARGET " + target.name);
        }
       
        return result;
    }

     /*
     * Recurse deep as long as the raw value is also a default key.  Return null when the key is not found. 
     */

    public static object GetFirstRawValue(string defaultKey) {
        Default[] defaults = null;

        if(allValues.TryGetValue(defaultKey, out defaults) && defaults != null && defaults.Length > 0) {
            // Only the first entry is used here; any further entries of the key are ignored.
            Default defaultValue = defaults[0];
           
            try {
                if(defaultValue.binder == null) {
                    /* IF BINDER IS NULL, THEN THE DEFAULT NAME VALUE IS ALSO A DEFAULT NAME KEY. RECURSE. */
                    string valueAsNewDefaultName = defaultValue.provider.GetRawValue() as string;
                    return GetFirstRawValue(valueAsNewDefaultName);
                }
                return defaultValue.provider.GetRawValue();
            }
            catch(System.Exception) {
                Log.DebugServer("GetFirstRawValue: Exception on key " + defaultKey + " and binder type " + (defaultValue.binder == null ? "null" : defaultValue.binder.ToString()));
            }
        }

        // Reached both for unknown or empty keys and after a caught exception.
        Log.DebugServer("FAILED TO FIND FIRST RAW VALUE FOR " + defaultKey);
        return null;
    }
   
    protected override void Start() {
        base.Start();

        // defaults is the serialized group list of this instance, copied by reference into the
        // shared registry.
        if(defaults != null) {
            foreach(DefaultGroup group in defaults) {
                if(!allValues.ContainsKey(group.name)) {
                    allValues.Add(group.name, group.values);
                }
            }
        }
    }
}
