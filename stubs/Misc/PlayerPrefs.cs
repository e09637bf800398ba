// Stand-in for UnityEngine.PlayerPrefs (not the Unity engine's type): typed values in memory, saved to a JSON file.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Typed key/value store. When FilePath is set, the file is loaded at once (if present) and rewritten on
    /// every change, as {"int":{..},"float":{..},"string":{..}}.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string filePath;

        /// <summary>The JSON file behind the store; null keeps the values in memory only.</summary>
        public static string FilePath
        {
            set
            {
                filePath = value;
                if (filePath == null || !File.Exists(filePath)) return;
                values.Clear();
                var file = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(File.ReadAllText(filePath));
                foreach (var kind in file)
                    foreach (var kv in kind.Value)
                        values[kv.Key] = kind.Key == "int" ? kv.Value.GetInt32() : kind.Key == "float" ? kv.Value.GetSingle() : (object)kv.Value.GetString();
            }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        /// <summary>The stored value, or defaultValue when the key is missing or holds another type.</summary>
        static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }

        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { values[key] = value; Save(); }
        public static void SetString(string key, string value) { values[key] = value ?? ""; Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }

        /// <summary>Writes the file when FilePath is set.</summary>
        public static void Save()
        {
            if (filePath == null) return;
            var file = new Dictionary<string, Dictionary<string, object>> {
                { "int", new Dictionary<string, object>() }, { "float", new Dictionary<string, object>() }, { "string", new Dictionary<string, object>() } };
            foreach (var kv in values)
                file[kv.Value is int ? "int" : kv.Value is float ? "float" : "string"][kv.Key] = kv.Value;
            File.WriteAllText(filePath, JsonSerializer.Serialize(file, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
