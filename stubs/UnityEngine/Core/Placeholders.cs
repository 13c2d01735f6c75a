// Not a Unity type: what a scene or prefab sets in a component's serialized references, for objects placed without that data.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Placeholders
    {
        // AddComponent whose component is filled (Fill) before its Awake runs.
        public static Component AddComponent(GameObject go, Type type, Func<Type, Object> placed = null)
        {
            return World.AddComponent(go, type, c => Fill(c, placed));
        }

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
                    else if (value != null && !(value is Object) && f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false)
                        && !(f.FieldType.Namespace ?? "").StartsWith("System")) Fill(value, go, placed, depth + 1);
                }
        }

        static Object Blank(Type type, string name, GameObject owner, Func<Type, Object> placed)
        {
            bool engine = type.Assembly == typeof(Object).Assembly && !(type.Namespace ?? "").StartsWith("uFrame");
            if (!engine) return placed != null && typeof(Component).IsAssignableFrom(type) ? placed(type) : null;
            if (type.IsAbstract || type == typeof(Object) || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var child = new GameObject(name, owner.inScene);
                child.transformRef.SetParent(owner.transformRef, false);
                return type == typeof(GameObject) ? child : (Object)World.AddComponent(child, type);
            }
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }
    }
}
