// Stands in for UnityEngine.PlayerPrefs: keys kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Int = new Dictionary<string, int>();
            public Dictionary<string, float> Float = new Dictionary<string, float>();
            public Dictionary<string, string> String = new Dictionary<string, string>();
        }

        static readonly object gate = new object();
        static Store store;
        static string storeFile;

        static Store Current()
        {
            string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (store == null || storeFile != file)
            {
                storeFile = file;
                store = File.Exists(file) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(file)) ?? new Store() : new Store();
            }
            return store;
        }

        static void Write()
        {
            string temp = storeFile + ".tmp";
            File.WriteAllText(temp, JsonConvert.SerializeObject(store, Formatting.Indented));
            File.Move(temp, storeFile, true);
        }

        internal static void Reload() { lock (gate) store = null; }

        static void Set<T>(Dictionary<string, T> into, string key, T value)
        {
            lock (gate)
            {
                var s = Current();
                s.Int.Remove(key); s.Float.Remove(key); s.String.Remove(key);
                into[key] = value;
                // Writes the file on every change, whereas Unity keeps changes in memory and
                // writes them on Save or when the application quits.
                Write();
            }
        }

        public static void SetInt(string key, int value) { lock (gate) Set(Current().Int, key, value); }
        public static void SetFloat(string key, float value) { lock (gate) Set(Current().Float, key, value); }
        public static void SetString(string key, string value) { lock (gate) Set(Current().String, key, value ?? ""); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { lock (gate) return Current().Int.TryGetValue(key, out var v) ? v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { lock (gate) return Current().Float.TryGetValue(key, out var v) ? v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { lock (gate) return Current().String.TryGetValue(key, out var v) ? v : defaultValue; }

        public static bool HasKey(string key)
        {
            lock (gate) { var s = Current(); return s.Int.ContainsKey(key) || s.Float.ContainsKey(key) || s.String.ContainsKey(key); }
        }
        public static void DeleteKey(string key)
        {
            lock (gate)
            {
                var s = Current();
                if (s.Int.Remove(key) | s.Float.Remove(key) | s.String.Remove(key)) Write();
            }
        }
        public static void DeleteAll()
        {
            lock (gate) { Current(); store = new Store(); Write(); }
        }
        public static void Save() { lock (gate) { Current(); Write(); } }
    }
}
