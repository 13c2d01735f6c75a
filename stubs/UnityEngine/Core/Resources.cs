// Stands in for UnityEngine.Resources, ResourceRequest, TextAsset and ScriptableObject: assets read from the game's shipped data, prefabs built from their descriptions (Prefabs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] Extensions = { ".json", ".txt", ".bytes", ".xml", ".csv", "" };
        static Dictionary<string, string> files;
        static readonly Dictionary<string, List<Object>> loaded = new Dictionary<string, List<Object>>(StringComparer.OrdinalIgnoreCase);

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            path = path.Replace('\\', '/').Trim('/');
            if (!loaded.TryGetValue(path, out var assets)) loaded[path] = assets = new List<Object>();
            foreach (var cached in assets) if (cached && systemTypeInstance.IsInstanceOfType(cached)) return cached;
            var asset = Create(path, systemTypeInstance);
            if (asset != null) assets.Add(asset);
            return asset;
        }

        static Object Create(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = FindFile(path);
                if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = name };
                if (type == typeof(TextAsset)) return null;
            }
            if (type.IsAssignableFrom(typeof(GameObject)))
            {
                string prefab = FindFile(path + ".prefab");
                // A missing prefab gives an empty placeholder GameObject here, whereas Unity's
                // Resources.Load returns null for a path it cannot find.
                return prefab != null ? Prefabs.Build(File.ReadAllText(prefab), name) : new GameObject(name, false) { placeholder = true };
            }
            // A component type gives null here, whereas Unity returns that component from the
            // loaded prefab's root. Any other type with a parameterless constructor gets a blank
            // new instance even when nothing exists at the path, where Unity returns null.
            if (typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }

        static string FindFile(string path)
        {
            if (files == null) files = Index();
            foreach (var ext in Extensions)
                if (files.TryGetValue(path + ext, out var file)) return file;
            return null;
        }

        // Every file below a folder named Resources under Application.dataPath, by its path from that folder.
        static Dictionary<string, string> Index()
        {
            var index = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string root = Application.dataPath;
            if (!Directory.Exists(root)) return index;
            foreach (var file in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
            {
                var parts = Path.GetRelativePath(root, file).Replace('\\', '/').Split('/');
                for (int i = parts.Length - 2; i >= 0; i--)
                    if (parts[i] == "Resources")
                    {
                        string rel = string.Join("/", parts, i + 1, parts.Length - i - 1);
                        if (!index.ContainsKey(rel)) index[rel] = file;
                    }
            }
            return index;
        }

        /// <summary>
        /// The load happens at once and the request is already done, whereas Unity's request
        /// finishes on a later frame.
        /// </summary>
        public static ResourceRequest LoadAsync(string path) { return new ResourceRequest(Load(path)); }

        /// <summary>
        /// Frees nothing in this stub.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var assets in loaded.Values) assets.Remove(assetToUnload);
        }

        internal static void Reset() { loaded.Clear(); files = null; }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest(Object asset) { this.asset = asset; isDone = true; }
        public Object asset { get; }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] data) { this.data = data; }
        public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object { }
}
