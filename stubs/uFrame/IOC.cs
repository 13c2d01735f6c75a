// Stands in for uFrame.IOC: the dependency container (named registrations, [Inject] on fields and properties, constructor injection).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace uFrame.IOC
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute() { }
        public InjectAttribute(string name) { Name = name; }
        public string Name { get; set; }
    }

    public interface IUFrameContainer
    {
        void Register<TSource, TTarget>(string name = null);
        void Register(Type source, Type target, string name = null);
        void RegisterInstance<TBase>(TBase instance, string name = null, bool injectNow = false);
        void RegisterInstance(Type baseType, object instance, string name = null, bool injectNow = false);
        void UnregisterInstance(object instance);
        T Resolve<T>(string name = null) where T : class;
        object Resolve(Type type, string name = null);
        IEnumerable<T> ResolveAll<T>();
        IEnumerable<object> ResolveAll(Type type);
        object CreateInstance(Type type, params object[] constructorArgs);
        T CreateInstance<T>(params object[] constructorArgs) where T : class;
        void Inject(object obj);
        void InjectAll();
    }

    public class UFrameContainer : IUFrameContainer
    {
        // (type, name) -> instance, in registration order; name null means unnamed.
        readonly List<KeyValuePair<Key, object>> instances = new List<KeyValuePair<Key, object>>();
        readonly Dictionary<Key, Type> mappings = new Dictionary<Key, Type>();

        struct Key : IEquatable<Key>
        {
            public readonly Type Type; public readonly string Name;
            public Key(Type type, string name) { Type = type; Name = name; }
            public bool Equals(Key other) { return Type == other.Type && Name == other.Name; }
            public override bool Equals(object obj) { return obj is Key && Equals((Key)obj); }
            public override int GetHashCode() { return (Type == null ? 0 : Type.GetHashCode()) * 31 + (Name == null ? 0 : Name.GetHashCode()); }
        }

        public UFrameContainer()
        {
            RegisterInstance<IUFrameContainer>(this);
        }

        public void Register<TSource, TTarget>(string name = null) { Register(typeof(TSource), typeof(TTarget), name); }
        public void Register(Type source, Type target, string name = null) { mappings[new Key(source, name)] = target; }

        public void RegisterInstance<TBase>(TBase instance, string name = null, bool injectNow = false)
        {
            RegisterInstance(typeof(TBase), instance, name, injectNow);
        }

        public void RegisterInstance(Type baseType, object instance, string name = null, bool injectNow = false)
        {
            var key = new Key(baseType, name);
            instances.RemoveAll(p => p.Key.Equals(key));
            instances.Add(new KeyValuePair<Key, object>(key, instance));
            if (injectNow && instance != null) Inject(instance);
        }

        public void UnregisterInstance(object instance)
        {
            instances.RemoveAll(p => ReferenceEquals(p.Value, instance));
        }

        public T Resolve<T>(string name = null) where T : class { return Resolve(typeof(T), name) as T; }

        // Exact (type, name) first, then any instance under that name (or unnamed) assignable to the type, then a mapping.
        public object Resolve(Type type, string name = null)
        {
            var key = new Key(type, name);
            foreach (var p in instances) if (p.Key.Equals(key)) return p.Value;
            for (int i = instances.Count - 1; i >= 0; i--)
            {
                var p = instances[i];
                if (p.Key.Name == name && p.Value != null && type.IsInstanceOfType(p.Value)) return p.Value;
            }
            Type target;
            if (mappings.TryGetValue(key, out target)) return CreateInstance(target);
            return null;
        }

        public IEnumerable<T> ResolveAll<T>() { return ResolveAll(typeof(T)).OfType<T>().ToList(); }

        public IEnumerable<object> ResolveAll(Type type)
        {
            var found = new List<object>();
            foreach (var p in instances)
                if (p.Value != null && (p.Key.Type == type || type.IsInstanceOfType(p.Value)) && !found.Any(f => ReferenceEquals(f, p.Value)))
                    found.Add(p.Value);
            foreach (var m in mappings)
                if (m.Key.Type == type) found.Add(CreateInstance(m.Value));
            return found;
        }

        public T CreateInstance<T>(params object[] constructorArgs) where T : class { return CreateInstance(typeof(T), constructorArgs) as T; }

        // Picks the constructor with the most parameters that can all be met from the given arguments or the container.
        public object CreateInstance(Type type, params object[] constructorArgs)
        {
            if (type == null) return null;
            var args = constructorArgs ?? new object[0];
            foreach (var ctor in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public).OrderByDescending(c => c.GetParameters().Length))
            {
                var ps = ctor.GetParameters();
                var values = new object[ps.Length];
                var used = new bool[args.Length];
                bool ok = true;
                for (int i = 0; i < ps.Length && ok; i++)
                {
                    int a = Array.FindIndex(args, x => x != null && ps[i].ParameterType.IsInstanceOfType(x));
                    while (a >= 0 && used[a]) { int next = Array.FindIndex(args, a + 1, x => x != null && ps[i].ParameterType.IsInstanceOfType(x)); a = next; }
                    if (a >= 0) { values[i] = args[a]; used[a] = true; continue; }
                    var inject = ps[i].GetCustomAttribute<InjectAttribute>();
                    values[i] = Resolve(ps[i].ParameterType, inject == null ? null : inject.Name);
                    if (values[i] == null)
                    {
                        if (ps[i].HasDefaultValue) values[i] = ps[i].DefaultValue;
                        else ok = false;
                    }
                }
                if (!ok) continue;
                var obj = ctor.Invoke(values);
                Inject(obj);
                return obj;
            }
            if (type.IsValueType) return Activator.CreateInstance(type);
            throw new InvalidOperationException("No constructor of " + type.FullName + " can be met by the container");
        }

        // Sets every [Inject] field and settable property (static ones too) whose (type, name) resolves; leaves the others as they are.
        public void Inject(object obj)
        {
            if (obj == null) return;
            foreach (var member in InjectableMembers(obj.GetType()))
            {
                var field = member.Key as FieldInfo;
                var prop = member.Key as PropertyInfo;
                var type = field != null ? field.FieldType : prop.PropertyType;
                var value = Resolve(type, member.Value.Name);
                if (value == null) continue;
                if (field != null) field.SetValue(obj, value);
                else prop.SetValue(obj, value);
            }
        }

        public void InjectAll()
        {
            foreach (var p in instances.ToArray())
                if (p.Value != null && !(p.Value is IUFrameContainer)) Inject(p.Value);
        }

        static readonly Dictionary<Type, List<KeyValuePair<MemberInfo, InjectAttribute>>> memberCache = new Dictionary<Type, List<KeyValuePair<MemberInfo, InjectAttribute>>>();

        static List<KeyValuePair<MemberInfo, InjectAttribute>> InjectableMembers(Type type)
        {
            List<KeyValuePair<MemberInfo, InjectAttribute>> list;
            if (memberCache.TryGetValue(type, out list)) return list;
            list = new List<KeyValuePair<MemberInfo, InjectAttribute>>();
            var seen = new HashSet<string>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(flags))
                {
                    var a = f.GetCustomAttribute<InjectAttribute>(true);
                    if (a != null && !f.IsInitOnly) list.Add(new KeyValuePair<MemberInfo, InjectAttribute>(f, a));
                }
                foreach (var p in t.GetProperties(flags))
                {
                    if (p.GetIndexParameters().Length > 0 || !seen.Add(p.Name)) continue;
                    var a = (InjectAttribute)Attribute.GetCustomAttribute(p, typeof(InjectAttribute), true);
                    if (a == null) continue;
                    var setter = p;
                    while (setter != null && setter.GetSetMethod(true) == null)
                    {
                        var baseType = setter.DeclaringType.BaseType;
                        setter = baseType == null ? null : baseType.GetProperty(p.Name, flags & ~BindingFlags.DeclaredOnly);
                    }
                    if (setter != null) list.Add(new KeyValuePair<MemberInfo, InjectAttribute>(setter, a));
                }
            }
            memberCache[type] = list;
            return list;
        }
    }
}
