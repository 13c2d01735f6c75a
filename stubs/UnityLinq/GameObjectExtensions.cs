// Stand-in for LINQ to GameObject (Unity.Linq): queries over the Transform tree, and Destroy.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Unity.Linq
{
    public static class GameObjectExtensions
    {
        // The first direct child with that name, or null.
        public static GameObject Child(this GameObject origin, string name)
        {
            Transform t = origin.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                Transform c = t.GetChild(i);
                if (c.name == name) return c.gameObject;
            }
            return null;
        }

        public static IEnumerable<GameObject> Children(this GameObject origin)
        {
            Transform t = origin.transform;
            // A snapshot taken now, unlike LINQ to GameObject's lazy queries, so later changes to
            // the children do not show in it.
            var list = new List<GameObject>(t.childCount);
            for (int i = 0; i < t.childCount; i++) list.Add(t.GetChild(i).gameObject);
            return list;
        }

        public static IEnumerable<GameObject> Children(this GameObject origin, string name)
        {
            return origin.Children().Where(go => go.name == name);
        }

        // Depth first, not including origin.
        public static IEnumerable<GameObject> Descendants(this GameObject origin, string name)
        {
            var list = new List<GameObject>();
            Collect(origin.transform, list);
            return list.Where(go => go.name == name);
        }

        // The siblings that come after origin under its parent.
        public static IEnumerable<GameObject> AfterSelf(this GameObject origin)
        {
            Transform parent = origin.transform.parent;
            if (parent == null) return Enumerable.Empty<GameObject>();
            var list = new List<GameObject>();
            for (int i = origin.transform.GetSiblingIndex() + 1; i < parent.childCount; i++) list.Add(parent.GetChild(i).gameObject);
            return list;
        }

        // Leaves its parent at once, so the parent's Children() no longer list it, and is destroyed with the frame.
        public static void Destroy(this GameObject self)
        {
            if (self == null) return;
            self.transform.SetParent(null);
            Object.Destroy(self);
        }

        public static void Destroy(this IEnumerable<GameObject> source)
        {
            foreach (var go in source.ToList()) go.Destroy();
        }

        static void Collect(Transform t, List<GameObject> into)
        {
            for (int i = 0; i < t.childCount; i++)
            {
                Transform c = t.GetChild(i);
                into.Add(c.gameObject);
                Collect(c, into);
            }
        }
    }
}
