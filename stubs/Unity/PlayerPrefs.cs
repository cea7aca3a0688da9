// Stand-in for Unity's UnityEngine.PlayerPrefs (engine not available here): string and int values kept
// in a JSON file across runs, at $PLAYERPREFS_PATH or <program folder>/playerprefs.json.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
                return string.IsNullOrEmpty(p) ? Path.Combine(AppContext.BaseDirectory, "playerprefs.json") : p;
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                string p = FilePath;
                if (values == null || p != loadedFrom)
                {
                    loadedFrom = p;
                    values = File.Exists(p)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(p)) ?? new Dictionary<string, object>()
                        : new Dictionary<string, object>();
                }
                return values;
            }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is long ? (int)(long)v : defaultValue;
        }

        /// <summary>
        /// In this stub each change is written to the file at once; Unity keeps changes in memory
        /// until Save is called or the application quits.
        /// </summary>
        public static void SetString(string key, string value) { Values[key] = value; Save(); }

        public static void SetInt(string key, int value) { Values[key] = (long)value; Save(); }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }

        public static void Save()
        {
            string p = FilePath;
            string dir = Path.GetDirectoryName(p);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllText(p, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }
    }
}
