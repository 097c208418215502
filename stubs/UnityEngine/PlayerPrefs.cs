// Stand-in for Unity (stubs/UnityEngine): saved values, kept in memory only.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetString(string key, string value) { values[key] = value; }

        public static string GetString(string key) { return values.TryGetValue(key, out object value) && value is string text ? text : ""; }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static int GetInt(string key) { return values.TryGetValue(key, out object value) && value is int number ? number : 0; }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void DeleteAll() { values.Clear(); }
    }
}
