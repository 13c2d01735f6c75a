// Stands in for the engine's scene bookkeeping: live GameObjects, MonoBehaviour messages, pending Start and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class World
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static List<GameObject> LiveObjects() { return new List<GameObject>(objects); }

        internal static int RootIndex(Transform t)
        {
            int i = 0;
            foreach (var go in objects)
            {
                if (go.transformRef == t) return i;
                if (go.transformRef.parentRef == null) i++;
            }
            return 0;
        }

        // ---- messages ----

        internal sealed class Messages
        {
            public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy, OnApplicationQuit;
        }
        static readonly Dictionary<Type, Messages> messageCache = new Dictionary<Type, Messages>();

        internal static Messages MessagesOf(Type type)
        {
            if (messageCache.TryGetValue(type, out var m)) return m;
            m = new Messages
            {
                Awake = Find(type, "Awake"), OnEnable = Find(type, "OnEnable"), Start = Find(type, "Start"),
                Update = Find(type, "Update"), LateUpdate = Find(type, "LateUpdate"), FixedUpdate = Find(type, "FixedUpdate"),
                OnDisable = Find(type, "OnDisable"), OnDestroy = Find(type, "OnDestroy"), OnApplicationQuit = Find(type, "OnApplicationQuit"),
            };
            messageCache[type] = m;
            return m;
        }

        internal static MethodInfo Find(Type type, string name, int parameters = 0)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var mi in t.GetMethods(flags))
                    if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length == parameters) return mi;
            return null;
        }

        internal static object Call(MonoBehaviour mb, MethodInfo method, params object[] args)
        {
            if (method == null) return null;
            try { return method.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        // ---- life ----

        // fill: sets the new component's serialized fields before its Awake, as the scene's or prefab's data would.
        internal static Component AddComponent(GameObject go, Type type, Action<Component> fill = null)
        {
            if (go == null || go.destroyed) throw new InvalidOperationException("AddComponent on a destroyed GameObject");
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go.transformRef is RectTransform)) SwapTransform(go, new RectTransform());
                return go.transformRef;
            }
            // Only the first type of each RequireComponent is added here, while Unity adds every
            // type the attribute names, up to three.
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type0 != null && go.GetComponent(req.m_Type0) == null) AddComponent(go, req.m_Type0);
            // No DisallowMultipleComponent check is made here, so a second such component is
            // added, unlike Unity, which logs an error and returns null.
            var c = NewComponent(type);
            Attach(go, c);
            if (fill != null) fill(c);
            if (c is MonoBehaviour mb && go.inScene)
            {
                behaviours.Add(mb);
                if (go.activeInHierarchy) Activate(mb);
            }
            return c;
        }

        internal static Component NewComponent(Type type)
        {
            Component c;
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                c = (Component)Activator.CreateInstance(type, true);
            else
            {
                c = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                c.NewIdentity();
                if (c is Behaviour b) b.enabledFlag = true;
            }
            FillSerializedFields(c, 0);
            return c;
        }

        // As the serializer does for a component in a scene: a public (or [SerializeField]) field of a [Serializable]
        // class, an array or a List<T> of items it keeps that is left null gets a new empty value.
        private static void FillSerializedFields(object owner, int depth)
        {
            // Nesting is cut off past depth 6 here, while Unity's serializer allows ten levels.
            if (depth > 6) return;
            foreach (var f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.IsInitOnly || f.GetValue(owner) != null) continue;
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                var ft = f.FieldType;
                if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                {
                    if (Serialized(ft.GetGenericArguments()[0])) f.SetValue(owner, Activator.CreateInstance(ft));
                }
                else if (ft.IsArray) { if (Serialized(ft.GetElementType())) f.SetValue(owner, Array.CreateInstance(ft.GetElementType(), 0)); }
                else if (ft.IsClass && !ft.IsAbstract && ft.IsSerializable && !ft.IsGenericType && !typeof(Object).IsAssignableFrom(ft)
                    && !(ft.Namespace ?? "").StartsWith("System") && ft.GetConstructor(Type.EmptyTypes) != null)
                {
                    var value = Activator.CreateInstance(ft);
                    f.SetValue(owner, value);
                    FillSerializedFields(value, depth + 1);
                }
            }
        }

        // An array's or list's items the serializer keeps: simple values, engine objects, [Serializable] types.
        static bool Serialized(Type item)
        {
            return item.IsPrimitive || item.IsEnum || item == typeof(string) || typeof(Object).IsAssignableFrom(item) || item.IsSerializable && !item.IsGenericType
                || item.IsValueType && item.Assembly == typeof(Object).Assembly;
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.go = go;
            go.components.Add(c);
        }

        internal static void SwapTransform(GameObject go, Transform fresh)
        {
            var old = go.transformRef;
            var parent = old.parentRef;
            if (parent != null) parent.children[parent.children.IndexOf(old)] = fresh;
            fresh.go = go;
            fresh.node = old.node;
            fresh.node.owner = fresh;
            go.components[go.components.IndexOf(old)] = fresh;
            go.transformRef = fresh;
        }

        // Awake (once), then OnEnable if enabled; queues Start.
        internal static void Activate(MonoBehaviour mb)
        {
            var m = MessagesOf(mb.GetType());
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, m.Awake);
            }
            if (mb.destroyed || !mb.enabledFlag || mb.enableCalled || !mb.go.activeInHierarchy) return;
            mb.enableCalled = true;
            Call(mb, m.OnEnable);
            QueueStart(mb);
        }

        static void QueueStart(MonoBehaviour mb)
        {
            if (mb.started || mb.queuedForStart) return;
            mb.queuedForStart = true;
            pendingStart.Add(mb);
        }

        internal static void Deactivate(MonoBehaviour mb)
        {
            Coroutines.StopAll(mb);
            if (!mb.enableCalled) return;
            mb.enableCalled = false;
            Call(mb, MessagesOf(mb.GetType()).OnDisable);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (!go.inScene) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    if (nowActive) { if (go.activeInHierarchy) Activate(mb); }
                    else Deactivate(mb);
                }
            foreach (var child in go.transformRef.children.ToArray())
                if (child.go.activeFlag) ActiveChanged(child.go, nowActive);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || mb.destroyed || !mb.go.inScene || !mb.go.activeInHierarchy) return;
            if (mb.enabledFlag) Activate(mb);
            else if (mb.enableCalled)
            {
                mb.enableCalled = false;
                Call(mb, MessagesOf(mb.GetType()).OnDisable);
            }
        }

        // ---- frame phases ----

        internal static void RunStarts()
        {
            var batch = pendingStart;
            pendingStart = new List<MonoBehaviour>();
            foreach (var mb in batch)
            {
                mb.queuedForStart = false;
                if (mb.destroyed || mb.started) continue;
                if (!mb.isActiveAndEnabled) continue;
                mb.started = true;
                var result = Call(mb, MessagesOf(mb.GetType()).Start);
                if (result is System.Collections.IEnumerator routine && !mb.destroyed) Coroutines.Start(mb, routine, "Start");
            }
        }

        internal static void RunMessage(Func<Messages, MethodInfo> pick)
        {
            foreach (var mb in behaviours.ToArray())
            {
                if (!mb.started || mb.destroyed || !mb.enabledFlag) continue;
                var method = pick(MessagesOf(mb.GetType()));
                if (method != null && mb.go.activeInHierarchy) Call(mb, method);
            }
        }

        internal static void NotifyQuit()
        {
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed) Call(mb, MessagesOf(mb.GetType()).OnApplicationQuit);
        }

        // ---- destruction ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroy.Add(new KeyValuePair<Object, double>(obj, Time.Now + Math.Max(0f, delay)));
        }

        internal static void RunDestroys()
        {
            var due = new List<Object>();
            for (int i = 0; i < pendingDestroy.Count; i++)
                if (pendingDestroy[i].Value <= Time.Now + 1e-6) { due.Add(pendingDestroy[i].Key); pendingDestroy.RemoveAt(i--); }
            foreach (var obj in due) if (!obj.destroyed) DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go) DestroyTree(go, true);
            else if (obj is Transform t) Debug.LogError("Destroying the transform component is not allowed: " + t.name);
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        /// <summary>
        /// Nothing checks whether another component's RequireComponent needs this one: Unity
        /// refuses such a removal with an error, but this stub removes it.
        /// </summary>
        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.go.inScene)
                {
                    Deactivate(mb);
                    if (mb.awoken) Call(mb, MessagesOf(mb.GetType()).OnDestroy);
                }
                behaviours.Remove(mb);
            }
            c.destroyed = true;
            c.go.components.Remove(c);
        }

        static void DestroyTree(GameObject go, bool detach)
        {
            if (go.destroyed) return;
            if (go.inScene)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed) Deactivate(mb);
            foreach (var child in go.transformRef.children.ToArray()) DestroyTree(child.go, false);
            foreach (var c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    if (go.inScene && mb.awoken && !mb.destroyed) Call(mb, MessagesOf(mb.GetType()).OnDestroy);
                    behaviours.Remove(mb);
                }
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
            if (detach && go.transformRef.parentRef != null) go.transformRef.parentRef.children.Remove(go.transformRef);
        }

        // ---- finding ----

        internal static List<Object> FindObjects(Type type)
        {
            var list = new List<Object>();
            foreach (var go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) list.Add(go);
                foreach (var c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            }
            return list;
        }

        internal static GameObject FindGameObject(string path)
        {
            bool rooted = path.StartsWith("/");
            var parts = path.Trim('/').Split('/');
            foreach (var go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                var t = go.transformRef;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parentRef;
                    ok = t != null && t.name == parts[i];
                }
                if (ok && rooted && t.parentRef != null) ok = false;
                if (ok) return go;
            }
            return null;
        }

        internal static void Reset()
        {
            foreach (var go in objects.ToArray())
                if (!go.destroyed && go.transformRef.parentRef == null) DestroyTree(go, true);
            foreach (var go in objects.ToArray()) DestroyTree(go, true);
            objects.Clear();
            behaviours.Clear();
            pendingStart.Clear();
            pendingDestroy.Clear();
        }
    }
}
