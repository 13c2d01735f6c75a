// Stands in for Game Data Editor's GDEDataManager: the data file's entries, read from its JSON, and the values set during the run.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace GameDataEditor
{
    // The data file is one JSON object: entry key -> entry object. An entry names its schema in "_schema";
    // its other members are its fields: numbers, booleans, strings, a Vector3 as {"x", "y", "z"}, lists as arrays,
    // and a custom field as the key of another entry (a custom list as an array of keys).
    public static class GDEDataManager
    {
        private const string SchemaField = "_schema";

        private static Dictionary<string, object> dataDictionary = new Dictionary<string, object>();

        // Values set during the run, by "entryKey_field"; a getter answers them before its default.
        private static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static Dictionary<string, object> DataDictionary
        {
            get { return dataDictionary; }
        }

        /// <summary>
        /// The encrypted flag is ignored and the text is always parsed as plain JSON, whereas Game
        /// Data Editor first decrypts a data file marked as encrypted.
        /// </summary>
        public static bool Init(TextAsset dataFile, bool encrypted)
        {
            if (dataFile == null || string.IsNullOrEmpty(dataFile.text))
                return false;
            try
            {
                var reader = new JsonTextReader(new StringReader(dataFile.text)) { DateParseHandling = DateParseHandling.None };
                var data = ToPlain(JToken.ReadFrom(reader)) as Dictionary<string, object>;
                if (data == null)
                    return false;
                dataDictionary = data;
                return true;
            }
            catch (JsonException e)
            {
                Debug.LogError("GDE data file: " + e.Message);
                return false;
            }
        }

        private static object ToPlain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    var dict = new Dictionary<string, object>();
                    foreach (var property in ((JObject)token).Properties())
                        dict[property.Name] = ToPlain(property.Value);
                    return dict;
                case JTokenType.Array:
                    return token.Select(ToPlain).ToList();
                default:
                    return ((JValue)token).Value;
            }
        }

        public static bool GetAllDataBySchema(string schema, out Dictionary<string, object> data)
        {
            data = new Dictionary<string, object>();
            foreach (var pair in dataDictionary)
            {
                var entry = pair.Value as Dictionary<string, object>;
                object entrySchema;
                if (entry != null && entry.TryGetValue(SchemaField, out entrySchema) && (entrySchema as string) == schema)
                    data.Add(pair.Key, entry);
            }
            return data.Count > 0;
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            object entry = null;
            if (key != null)
                dataDictionary.TryGetValue(key, out entry);
            data = entry as Dictionary<string, object>;
            return data != null;
        }

        public static void ResetToDefault(string itemName, string fieldName)
        {
            saved.Remove(itemName + "_" + fieldName);
        }

        private static T GetSaved<T>(string key, T defaultVal)
        {
            object value;
            return saved.TryGetValue(key, out value) && value is T ? (T)value : defaultVal;
        }

        public static int GetInt(string key, int defaultVal) { return GetSaved(key, defaultVal); }
        /// <summary>
        /// Set values are held only in this in-memory dictionary for the run, whereas Game Data
        /// Editor stores them in PlayerPrefs so they last between runs.
        /// </summary>
        public static void SetInt(string key, int val) { saved[key] = val; }

        public static float GetFloat(string key, float defaultVal) { return GetSaved(key, defaultVal); }
        public static void SetFloat(string key, float val) { saved[key] = val; }

        public static string GetString(string key, string defaultVal) { return GetSaved(key, defaultVal); }
        public static void SetString(string key, string val) { saved[key] = val; }

        public static bool GetBool(string key, bool defaultVal) { return GetSaved(key, defaultVal); }
        public static void SetBool(string key, bool val) { saved[key] = val; }

        public static Vector3 GetVector3(string key, Vector3 defaultVal) { return GetSaved(key, defaultVal); }
        public static void SetVector3(string key, Vector3 val) { saved[key] = val; }

        public static List<Vector3> GetVector3List(string key, List<Vector3> defaultVal) { return GetSaved(key, defaultVal); }
        public static void SetVector3List(string key, List<Vector3> val) { saved[key] = val; }

        public static T GetCustom<T>(string key, T defaultVal) where T : IGDEData { return GetSaved(key, defaultVal); }
        public static void SetCustom<T>(string key, T val) where T : IGDEData { saved[key] = val; }

        public static List<T> GetCustomList<T>(string key, List<T> defaultVal) where T : IGDEData { return GetSaved(key, defaultVal); }
        public static void SetCustomList<T>(string key, List<T> val) where T : IGDEData { saved[key] = val; }
    }
}
