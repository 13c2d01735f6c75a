// Stands in for UnityEngine.GameObject: a named node holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformRef;
        internal bool activeFlag = true;
        internal bool inScene = true;
        // a blank placeholder for the scene's art and UI (Placeholders): asked for a child or an engine component it
        // lacks, it grows a blank one.
        internal bool placeholder;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transformRef = new Transform();
            transformRef.go = this;
            components.Add(transformRef);
            if (inScene) World.Register(this);
        }

        public Transform transform { get { return transformRef; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is stored here; Unity only accepts layers 0 to 31.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted here; Unity throws when the tag is not defined in the Tag
        /// Manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return activeFlag; } }
        public bool activeInHierarchy
        {
            get { return inScene && !destroyed && ActiveByFlags; }
        }
        internal bool ActiveByFlags
        {
            get
            {
                for (var t = transformRef; t != null; t = t.parentRef)
                    if (!t.go.activeFlag) return false;
                return true;
            }
        }
        /// <summary>
        /// Only the strings are compared; Unity also logs an error when the tag is not defined.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            bool was = activeInHierarchy;
            activeFlag = value;
            bool now = activeInHierarchy;
            if (was != now) World.ActiveChanged(this, now);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType) { return World.AddComponent(this, componentType); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return placeholder && !destroyed && Placeholders.StandsIn(type) ? World.AddComponent(this, type) : null;
        }
        public T[] GetComponents<T>() { var list = new List<T>(); Collect(this, typeof(T), false, true, list); return list.ToArray(); }
        public Component[] GetComponents(Type type) { var list = new List<Component>(); Collect(this, type, false, true, list); return list.ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            CollectChildren(transformRef, type, includeInactive, list, true);
            // When nothing is found in the active tree, this falls back to this GameObject's own
            // GetComponent, whether it is active or not, and a placeholder grows the component.
            // Unity returns null for an inactive GameObject when includeInactive is false.
            return list.Count > 0 ? list[0] : GetComponent(type);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            CollectChildren(transformRef, typeof(T), includeInactive, list, false);
            return list.ToArray();
        }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            CollectChildren(transformRef, type, includeInactive, list, false);
            return list.ToArray();
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        /// <summary>
        /// Every ancestor is searched, inactive ones included, and through GetComponent a
        /// placeholder ancestor can grow the component; Unity's overload without includeInactive
        /// passes over inactive GameObjects.
        /// </summary>
        public Component GetComponentInParent(Type type)
        {
            for (var t = transformRef; t != null; t = t.parentRef)
            {
                var c = t.go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        static void Collect<T>(GameObject go, Type type, bool first, bool include, List<T> into)
        {
            if (!include) return;
            foreach (var c in go.components)
                if (!c.destroyed && type.IsInstanceOfType(c)) { into.Add((T)(object)c); if (first) return; }
        }
        static void CollectChildren<T>(Transform t, Type type, bool includeInactive, List<T> into, bool first)
        {
            if (!includeInactive && !t.go.ActiveByFlags) return;
            int before = into.Count;
            Collect(t.go, type, first, true, into);
            if (first && into.Count > before) return;
            foreach (var child in t.children.ToArray())
            {
                CollectChildren(child, type, includeInactive, into, first);
                if (first && into.Count > 0) return;
            }
        }

        public static GameObject Find(string name) { return World.FindGameObject(name); }
    }
}
