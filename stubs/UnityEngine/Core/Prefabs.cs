// Stands in for the prefab assets Unity builds: Resources.Load(path) of a GameObject builds its tree from the prefab
// description "<path>.prefab.json" under a Resources folder (no description: a blank GameObject). The format:
//   { "name": "Level_000", "active": true,
//     "components": [ { "type": "GameView", "fields": { "_TargetsViewFirst": true, "_MainObject": { "ref": "Ball" } } } ],
//     "children": [ { "name": "TargetsContainer", "components": [], "children": [] } ] }
// - Every key may be left out; "name" defaults to the file's name, "active" to true, "layer" to 0.
// - "type": a type's full or short name, looked up in the loaded assemblies (the game's included).
// - "fields": a field (or settable property) by name -> a number, string or bool; an enum's name or number; an array of
//   numbers for a Vector2/3, Quaternion or Color; an array for an array or List field; or { "ref": "A/B" }: the object at
//   that path below the prefab's root ("" the root), as the field's type asks: the GameObject, its Transform or its component;
//   or, for an asset (Sprite, Material...), { member: value, ... }: a new one with those members.
// - A described component's references left unset get the blank placeholders (Placeholders.Fill).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    internal static class Prefabs
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static GameObject Build(string json, string name)
        {
            var described = new List<KeyValuePair<Component, JObject>>();
            var root = Node(JObject.Parse(json), name, null, described);
            foreach (var pair in described)
                if (pair.Value != null)
                    foreach (var field in pair.Value) Set(pair.Key, field.Key, field.Value, root);
            foreach (var pair in described) Placeholders.Fill(pair.Key);
            return root;
        }

        static GameObject Node(JObject node, string name, Transform parent, List<KeyValuePair<Component, JObject>> described)
        {
            var go = new GameObject((string)node["name"] ?? name, false) { activeFlag = (bool?)node["active"] ?? true, layer = (int?)node["layer"] ?? 0 };
            if (parent != null) go.transformRef.SetParent(parent, false);
            foreach (JObject c in node["components"] ?? new JArray())
            {
                var type = FindType((string)c["type"]);
                if (type == null) { Debug.LogError("Prefab " + name + ": no type " + c["type"]); continue; }
                described.Add(new KeyValuePair<Component, JObject>(World.AddComponent(go, type), c["fields"] as JObject));
            }
            foreach (JObject child in node["children"] ?? new JArray()) Node(child, "GameObject", go.transformRef, described);
            return go;
        }

        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var found)) return found;
            var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => typeof(Component).IsAssignableFrom(t)).ToList();
            return types[name] = all.FirstOrDefault(t => t.FullName == name) ?? all.FirstOrDefault(t => t.Name == name);
        }

        static void Set(object c, string member, JToken token, GameObject root)
        {
            for (var t = c.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(member, Members | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(c, Value(token, f.FieldType, root)); return; }
            }
            var p = c.GetType().GetProperty(member, Members);
            if (p != null && p.CanWrite) p.SetValue(c, Value(token, p.PropertyType, root));
            else Debug.LogError("Prefab " + root.name + ": " + c.GetType().Name + " has no " + member);
        }

        static object Value(JToken token, Type type, GameObject root)
        {
            if (token is JObject o && o["ref"] != null)
            {
                var path = (string)o["ref"];
                var t = path.Length == 0 ? root.transformRef : root.transformRef.Find(path);
                if (t == null) { Debug.LogError("Prefab " + root.name + ": no object " + path); return null; }
                return type == typeof(GameObject) ? t.go : (object)t.go.GetComponent(type);
            }
            if (token is JObject members && typeof(Object).IsAssignableFrom(type))
            {
                var asset = Activator.CreateInstance(type, true);
                foreach (var m in members) Set(asset, m.Key, m.Value, root);
                return asset;
            }
            if (token is JArray items)
            {
                var element = type.IsArray ? type.GetElementType() : type.IsGenericType && typeof(IList).IsAssignableFrom(type) ? type.GetGenericArguments()[0] : null;
                if (element != null)
                {
                    var values = items.Select(item => Value(item, element, root)).ToArray();
                    var list = type.IsArray ? Array.CreateInstance(element, values.Length) : (IList)Activator.CreateInstance(type);
                    for (int i = 0; i < values.Length; i++)
                        if (type.IsArray) list[i] = values[i]; else list.Add(values[i]);
                    return list;
                }
                // a vector, quaternion or color: its float fields in order
                var boxed = Activator.CreateInstance(type);
                var fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
                for (int i = 0; i < items.Count && i < fields.Length; i++) fields[i].SetValue(boxed, (float)items[i]);
                return boxed;
            }
            if (type.IsEnum) return token.Type == JTokenType.String ? Enum.Parse(type, (string)token) : Enum.ToObject(type, (long)token);
            return token.ToObject(type);
        }
    }
}
