// Stands in for Game Data Editor's readers of a data entry (Dictionary<string, object>): a field by name, converted to the type asked for.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDictionaryExtensions
    {
        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            object raw;
            value = key != null && dict.TryGetValue(key, out raw) ? Convert.ToString(raw, CultureInfo.InvariantCulture) : null;
            return value != null;
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
        {
            object raw;
            value = 0;
            if (key == null || !dict.TryGetValue(key, out raw) || raw == null)
                return false;
            value = Convert.ToInt32(raw, CultureInfo.InvariantCulture);
            return true;
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
        {
            object raw;
            value = 0f;
            if (key == null || !dict.TryGetValue(key, out raw) || raw == null)
                return false;
            value = Convert.ToSingle(raw, CultureInfo.InvariantCulture);
            return true;
        }

        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
        {
            object raw;
            value = false;
            if (key == null || !dict.TryGetValue(key, out raw) || raw == null)
                return false;
            value = Convert.ToBoolean(raw, CultureInfo.InvariantCulture);
            return true;
        }

        public static bool TryGetVector3(this Dictionary<string, object> dict, string key, out Vector3 value)
        {
            object raw;
            value = Vector3.zero;
            if (key == null || !dict.TryGetValue(key, out raw) || !(raw is Dictionary<string, object>))
                return false;
            value = ToVector3((Dictionary<string, object>)raw);
            return true;
        }

        public static bool TryGetVector3List(this Dictionary<string, object> dict, string key, out List<Vector3> value)
        {
            object raw;
            value = null;
            if (key == null || !dict.TryGetValue(key, out raw) || !(raw is List<object>))
                return false;
            value = new List<Vector3>();
            foreach (var item in (List<object>)raw)
            {
                var v = item as Dictionary<string, object>;
                if (v != null)
                    value.Add(ToVector3(v));
            }
            return true;
        }

        // The key names an entry of this dictionary (the data dictionary): a new T loaded from that entry.
        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
        {
            object raw;
            value = null;
            if (key == null || !dict.TryGetValue(key, out raw) || !(raw is Dictionary<string, object>))
                return false;
            value = new T();
            value.LoadFromDict(key, (Dictionary<string, object>)raw);
            return true;
        }

        // The field holds keys of entries of the data dictionary; the ones found are loaded in order.
        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
        {
            object raw;
            value = null;
            if (key == null || !dict.TryGetValue(key, out raw) || !(raw is List<object>))
                return false;
            value = new List<T>();
            foreach (var item in (List<object>)raw)
            {
                T custom;
                if (GDEDataManager.DataDictionary.TryGetCustom(item as string, out custom))
                    value.Add(custom);
            }
            return true;
        }

        private static Vector3 ToVector3(Dictionary<string, object> v)
        {
            float x, y, z;
            v.TryGetFloat("x", out x);
            v.TryGetFloat("y", out y);
            v.TryGetFloat("z", out z);
            return new Vector3(x, y, z);
        }
    }
}
