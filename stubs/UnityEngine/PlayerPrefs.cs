// Stand-in for UnityEngine.PlayerPrefs (Unity engine): typed key/value store kept in memory for the process.
// A getter returns its default when the key is missing or holds another type, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => s_values[key] = value;
        public static void SetFloat(string key, float value) => s_values[key] = value;

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => s_values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => s_values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static bool HasKey(string key) => s_values.ContainsKey(key);
        public static void DeleteAll() => s_values.Clear();
    }
}
