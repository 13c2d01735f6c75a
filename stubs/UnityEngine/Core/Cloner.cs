// Stands in for the engine's Object.Instantiate: clones a GameObject tree with its components and remaps inner references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3 position, Quaternion rotation, bool placed)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.go;
            if (source == null) return CloneAsset(original);

            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool inScene = parent != null ? parent.go.inScene : true;
            var copy = CloneTree(source, map, inScene);
            copy.name = source.name + "(Clone)";
            var t = copy.transformRef;
            var st = source.transformRef;
            if (parent != null) { parent.children.Add(t); t.parentRef = parent; }
            if (placed) { t.position = position; t.rotation = rotation; }
            else if (parent == null || worldSpace) { t.position = st.position; t.rotation = st.rotation; }

            foreach (var pair in map)
                if (pair.Key is Component sc && !(sc is Transform))
                    CopyFields(sc, pair.Value, map);

            if (inScene)
            {
                var all = new List<GameObject>();
                Collect(copy, all);
                foreach (var go in all)
                {
                    World.Register(go);
                    foreach (var c in go.components) if (c is MonoBehaviour mb) World.behaviours.Add(mb);
                }
                foreach (var go in all)
                    foreach (var c in go.components.ToArray())
                        if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy) World.Activate(mb);
            }
            return (Object)map[original];
        }

        static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var child in go.transformRef.children) Collect(child.go, into);
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map, bool inScene)
        {
            var go = new GameObject(source.name, false) { layer = source.layer, tag = source.tag };
            go.inScene = inScene;
            go.activeFlag = source.activeFlag;
            go.placeholder = source.placeholder;
            map[source] = go;
            foreach (var c in source.components)
            {
                if (c.destroyed) continue;
                if (c is Transform st)
                {
                    if (st is RectTransform) World.SwapTransform(go, new RectTransform());
                    go.transformRef.CopyFrom(st);
                    map[st] = go.transformRef;
                    continue;
                }
                var cc = World.NewComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)cc).enabledFlag = b.enabledFlag;
                World.Attach(go, cc);
                map[c] = cc;
            }
            foreach (var child in source.transformRef.children)
            {
                var cgo = CloneTree(child.go, map, inScene);
                cgo.transformRef.parentRef = go.transformRef;
                go.transformRef.children.Add(cgo.transformRef);
            }
            return go;
        }

        /// <summary>
        /// Every instance field is copied, private and [NonSerialized] ones included, and a list or
        /// other referenced object ends up shared by the original and the copy; Unity's Instantiate
        /// of an asset goes through its serializer, so only serialized fields carry over and
        /// serialized lists are copied.
        /// </summary>
        static Object CloneAsset(Object original)
        {
            var copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
            for (var t = original.GetType(); t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, f.GetValue(original));
            copy.NewIdentity();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        // Copies what the engine would serialize: public or [SerializeField] instance fields, not [NonSerialized].
        // The engine's own stand-in components (namespace UnityEngine*) keep their state in plain fields: all of those are copied.
        static void CopyFields(object source, object target, Dictionary<object, object> map)
        {
            for (var t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f, engine)) continue;
                    if (TryCopy(f.GetValue(source), f.FieldType, map, 0, out var value)) f.SetValue(target, value);
                }
            }
        }

        static bool Serialized(FieldInfo f, bool anyAccess = false)
        {
            if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (!anyAccess && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
            return !typeof(Delegate).IsAssignableFrom(f.FieldType) && !typeof(IDictionary).IsAssignableFrom(f.FieldType);
        }

        static bool TryCopy(object value, Type declared, Dictionary<object, object> map, int depth, out object result)
        {
            result = value;
            // A null reference is kept as null, while Unity's serializer fills a null field of a
            // [Serializable] class type with a new instance.
            if (value == null || value is string || declared.IsValueType || value.GetType().IsValueType) return true;
            if (value is Object o) { if (map.TryGetValue(o, out var mapped)) result = mapped; return true; }
            if (depth > 8) return false;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    if (TryCopy(array.GetValue(i), array.GetType().GetElementType(), map, depth + 1, out var e)) copy.SetValue(e, i);
                result = copy;
                return true;
            }
            var type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                var elementType = type.GetGenericArguments()[0];
                foreach (var item in (IList)value)
                    list.Add(TryCopy(item, elementType, map, depth + 1, out var e) ? e : null);
                result = list;
                return true;
            }
            if (!type.IsDefined(typeof(SerializableAttribute), false) || typeof(Delegate).IsAssignableFrom(type) || value is IDictionary) return false;
            bool plain = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
            // The copy takes the value's runtime type, so a derived object held in a base-typed
            // field stays derived; Unity copies such a field as its declared type.
            var clone = plain ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((!plain || Serialized(f)) && !f.IsLiteral && TryCopy(f.GetValue(value), f.FieldType, map, depth + 1, out var v)) f.SetValue(clone, v);
            result = clone;
            return true;
        }
    }
}
