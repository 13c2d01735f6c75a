// Not a Unity type: what a scene or prefab sets in a component's serialized references, for objects placed without that data.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Placeholders
    {
        // AddComponent whose component is filled (Fill) before its Awake runs.
        // then: what more the scene holds, set before Awake too.
        public static Component AddComponent(GameObject go, Type type, Func<Type, Object> placed = null, Action<Component> then = null)
        {
            return World.AddComponent(go, type, c => { Fill(c, placed); if (then != null) then(c); });
        }

        // A component type by its full or short name, the game's included.
        public static Type ComponentType(string name) { return Prefabs.FindType(name); }

        // Each null public or [SerializeField] field of the component (and of the [Serializable] values it holds) that
        // refers to an engine or plug-in object gets a blank one: a GameObject, or that component on one, made a child
        // of the component's GameObject and named after the field; an asset (Sprite, Material...) new. So does each null
        // item of such an array or list. A field of one of the game's own types gets placed(type) when that is given, else stays null.
        public static void Fill(Component c, Func<Type, Object> placed = null) { Fill(c, c.go, placed, 0); }

        static void Fill(object owner, GameObject go, Func<Type, Object> placed, int depth)
        {
            if (depth > 6) return;
            for (var t = owner.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    var value = f.GetValue(owner);
                    var item = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : null;
                    if (value is IList list && item != null && typeof(Object).IsAssignableFrom(item))
                        for (int i = 0; i < list.Count; i++)
                            if (list[i] == null) list[i] = Blank(item, f.Name + "[" + i + "]", go, null);
                    if (value == null && typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(owner, Blank(f.FieldType, f.Name, go, placed));
                    else if (value != null && !(value is Object) && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !f.FieldType.IsEnum
                        && f.FieldType.Assembly != typeof(Object).Assembly && !(f.FieldType.Namespace ?? "").StartsWith("System"))
                    {
                        Fill(value, go, placed, depth + 1);
                        if (f.FieldType.IsValueType) f.SetValue(owner, value); // a struct is filled boxed, then set back
                    }
                }
        }

        // An engine or plug-in component a placeholder can grow.
        public static bool StandsIn(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && Engine(type)
                && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour);
        }

        // An engine or plug-in type, not uFrame's or the game's.
        static bool Engine(Type type) { return type.Assembly == typeof(Object).Assembly && !(type.Namespace ?? "").StartsWith("uFrame"); }

        // A blank placeholder GameObject, child of owner.
        internal static GameObject Child(GameObject owner, string name)
        {
            var child = new GameObject(name, owner.inScene) { placeholder = true };
            child.transformRef.SetParent(owner.transformRef, false);
            return child;
        }

        static Object Blank(Type type, string name, GameObject owner, Func<Type, Object> placed)
        {
            if (type == typeof(GameObject)) return Child(owner, name);
            if (StandsIn(type)) return Child(owner, name).GetComponent(type);
            if (typeof(Component).IsAssignableFrom(type)) return placed != null && !Engine(type) ? placed(type) : null;
            if (!Engine(type) || type.IsAbstract || type == typeof(Object)) return null;
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
