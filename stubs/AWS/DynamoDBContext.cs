// Stand-in for the AWS SDK for Unity's DynamoDBContext: saves and loads attributed classes by key, through reflection, in the in-memory tables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Amazon.DynamoDBv2.Model;
using Amazon.Runtime;

namespace Amazon.DynamoDBv2.DataModel
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = true)]
    public sealed class DynamoDBTableAttribute : Attribute
    {
        public string TableName { get; private set; }
        public DynamoDBTableAttribute(string tableName) { TableName = tableName; }
    }

    // A member stored under AttributeName instead of its own name.
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
    public class DynamoDBPropertyAttribute : Attribute
    {
        public string AttributeName { get; private set; }
        public DynamoDBPropertyAttribute() { }
        public DynamoDBPropertyAttribute(string attributeName) { AttributeName = attributeName; }
    }

    public sealed class DynamoDBHashKeyAttribute : DynamoDBPropertyAttribute
    {
        public DynamoDBHashKeyAttribute() { }
        public DynamoDBHashKeyAttribute(string attributeName) : base(attributeName) { }
    }

    public sealed class DynamoDBRangeKeyAttribute : DynamoDBPropertyAttribute
    {
        public DynamoDBRangeKeyAttribute() { }
        public DynamoDBRangeKeyAttribute(string attributeName) : base(attributeName) { }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
    public sealed class DynamoDBIgnoreAttribute : Attribute { }

    public class AmazonDynamoDBResult
    {
        public Exception Exception { get; internal set; }
    }

    public class AmazonDynamoDBResult<T> : AmazonDynamoDBResult
    {
        public T Result { get; internal set; }
    }

    public delegate void AmazonDynamoDBCallback(AmazonDynamoDBResult result);
    public delegate void AmazonDynamoDBCallback<T>(AmazonDynamoDBResult<T> result);

    public class DynamoDBContext
    {
        /// <summary>
        /// The client is ignored in this stub: every context reads and writes the same in-memory
        /// tables, whereas the SDK's context sends its requests through the client to the service.
        /// </summary>
        public DynamoDBContext(IAmazonDynamoDB client) { }

        /// <summary>
        /// The save finishes inside this call, and only the callback waits for the next frame; the
        /// SDK sends the request in the background instead.
        /// </summary>
        public void SaveAsync<T>(T value, AmazonDynamoDBCallback<T> callback)
        {
            var result = new AmazonDynamoDBResult<T> { Result = value };
            try
            {
                if (value == null) throw new AmazonServiceException("ValidationException: nothing to save.");
                var shape = Shape.Of(value.GetType());
                Tables.Put(shape.Table, Values.ToMap(value), shape.KeyNames());
            }
            catch (Exception e) { result.Exception = e; }
            Answer(callback, result);
        }

        public void LoadAsync<T>(object hashKey, object rangeKey, AmazonDynamoDBCallback<T> callback)
        {
            var result = new AmazonDynamoDBResult<T>();
            try { result.Result = Load<T>(hashKey, rangeKey); }
            catch (Exception e) { result.Exception = e; }
            Answer(callback, result);
        }

        public BatchGet<T> CreateBatchGet<T>() { return new BatchGet<T>(); }

        internal static T Load<T>(object hashKey, object rangeKey)
        {
            var shape = Shape.Of(typeof(T));
            var item = Tables.Get(shape.Table, shape.Key(hashKey, rangeKey));
            return item == null ? default(T) : (T)Values.FromMap(item, typeof(T));
        }

        static void Answer<T>(AmazonDynamoDBCallback<T> callback, AmazonDynamoDBResult<T> result)
        {
            if (callback != null) NextFrame.Post(() => callback(result));
        }
    }

    public class BatchGet<T>
    {
        readonly List<KeyValuePair<object, object>> keys = new List<KeyValuePair<object, object>>();

        public List<T> Results { get; private set; }

        public void AddKey(object hashKey, object rangeKey) { keys.Add(new KeyValuePair<object, object>(hashKey, rangeKey)); }

        /// <summary>
        /// Each key is read one by one from the in-memory tables within this call, not sent as one
        /// batch request as the SDK does.
        /// </summary>
        public void ExecuteAsync(AmazonDynamoDBCallback callback)
        {
            var result = new AmazonDynamoDBResult();
            try
            {
                Results = keys.Select(k => DynamoDBContext.Load<T>(k.Key, k.Value)).Where(r => r != null).ToList();
            }
            catch (Exception e) { result.Exception = e; }
            if (callback != null) NextFrame.Post(() => callback(result));
        }
    }

    // How a class is stored: its table, its key members and the attribute name of each member.
    internal sealed class Shape
    {
        internal sealed class Member
        {
            public string Name;
            public Type Type;
            public Func<object, object> Get;
            public Action<object, object> Set;
        }

        static readonly Dictionary<Type, Shape> known = new Dictionary<Type, Shape>();

        public string Table;
        public Member Hash, Range;
        public readonly List<Member> Members = new List<Member>();

        public static Shape Of(Type type)
        {
            lock (known)
            {
                Shape shape;
                if (known.TryGetValue(type, out shape)) return shape;
                shape = new Shape();
                var table = type.GetCustomAttribute<DynamoDBTableAttribute>(true);
                shape.Table = table != null ? table.TableName : type.Name;
                const BindingFlags Public = BindingFlags.Public | BindingFlags.Instance;
                foreach (var m in type.GetFields(Public).Cast<MemberInfo>().Concat(type.GetProperties(Public)))
                {
                    var field = m as FieldInfo;
                    var property = m as PropertyInfo;
                    if (field != null && (field.IsInitOnly || field.IsLiteral)) continue;
                    if (property != null && (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0
                        || property.GetGetMethod() == null || property.GetSetMethod() == null)) continue;
                    if (m.GetCustomAttribute<DynamoDBIgnoreAttribute>(true) != null) continue;
                    var named = m.GetCustomAttribute<DynamoDBPropertyAttribute>(true);
                    var member = new Member
                    {
                        Name = named != null && !string.IsNullOrEmpty(named.AttributeName) ? named.AttributeName : m.Name,
                        Type = field != null ? field.FieldType : property.PropertyType,
                        Get = field != null ? (Func<object, object>)field.GetValue : property.GetValue,
                        Set = field != null ? (Action<object, object>)field.SetValue : property.SetValue
                    };
                    shape.Members.Add(member);
                    if (named is DynamoDBHashKeyAttribute) shape.Hash = member;
                    if (named is DynamoDBRangeKeyAttribute) shape.Range = member;
                }
                known[type] = shape;
                return shape;
            }
        }

        public IEnumerable<string> KeyNames()
        {
            if (Hash == null) throw new InvalidOperationException("No [DynamoDBHashKey] member on the type stored in table " + Table + ".");
            yield return Hash.Name;
            if (Range != null) yield return Range.Name;
        }

        public Dictionary<string, AttributeValue> Key(object hashKey, object rangeKey)
        {
            if (Hash == null) throw new InvalidOperationException("No [DynamoDBHashKey] member on the type stored in table " + Table + ".");
            var key = new Dictionary<string, AttributeValue> { { Hash.Name, Values.ToAttribute(hashKey) } };
            if (Range != null) key[Range.Name] = Values.ToAttribute(rangeKey);
            return key;
        }
    }

    // Plain values to attribute values and back: strings and dates as S, numbers and enums as N, bool as BOOL,
    // lists and arrays as L, dictionaries and other objects as M. A null member is not stored.
    internal static class Values
    {
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public static Dictionary<string, AttributeValue> ToMap(object value)
        {
            var map = new Dictionary<string, AttributeValue>();
            foreach (var member in Shape.Of(value.GetType()).Members)
            {
                var attribute = ToAttribute(member.Get(value));
                if (attribute != null) map[member.Name] = attribute;
            }
            return map;
        }

        public static AttributeValue ToAttribute(object value)
        {
            if (value == null) return null;
            if (value is string) return new AttributeValue { S = (string)value };
            if (value is char || value is Guid) return new AttributeValue { S = value.ToString() };
            if (value is bool) return new AttributeValue { BOOL = (bool)value };
            if (value is DateTime) return new AttributeValue { S = ((DateTime)value).ToUniversalTime().ToString("o", Invariant) };
            if (value is Enum) return new AttributeValue { N = System.Convert.ToInt64(value, Invariant).ToString(Invariant) };
            if (value is float) return new AttributeValue { N = ((float)value).ToString("R", Invariant) };
            if (value is double) return new AttributeValue { N = ((double)value).ToString("R", Invariant) };
            if (value.GetType().IsPrimitive || value is decimal) return new AttributeValue { N = System.Convert.ToString(value, Invariant) };
            var dictionary = value as IDictionary;
            if (dictionary != null)
            {
                var m = new Dictionary<string, AttributeValue>();
                foreach (DictionaryEntry entry in dictionary) m[System.Convert.ToString(entry.Key, Invariant)] = ToAttribute(entry.Value) ?? new AttributeValue { NULL = true };
                return new AttributeValue { M = m };
            }
            var list = value as IEnumerable;
            if (list != null) return new AttributeValue { L = list.Cast<object>().Select(v => ToAttribute(v) ?? new AttributeValue { NULL = true }).ToList() };
            return new AttributeValue { M = ToMap(value) };
        }

        public static object FromMap(Dictionary<string, AttributeValue> map, Type type)
        {
            var value = Activator.CreateInstance(type);
            foreach (var member in Shape.Of(type).Members)
            {
                AttributeValue attribute;
                if (map.TryGetValue(member.Name, out attribute)) member.Set(value, FromAttribute(attribute, member.Type));
            }
            return value;
        }

        public static object FromAttribute(AttributeValue a, Type type)
        {
            if (a == null || a.NULL) return type.IsValueType ? Activator.CreateInstance(type) : null;
            var inner = Nullable.GetUnderlyingType(type);
            if (inner != null) return FromAttribute(a, inner);
            if (type == typeof(object)) return Loose(a);
            if (type == typeof(string)) return a.S ?? a.N ?? (a.IsBOOLSet ? a.BOOL.ToString() : null);
            if (type == typeof(bool)) return a.IsBOOLSet ? a.BOOL : a.N != null ? a.N != "0" : bool.Parse(a.S);
            if (type == typeof(char)) return a.S[0];
            if (type == typeof(Guid)) return Guid.Parse(a.S);
            if (type == typeof(DateTime)) return DateTime.Parse(a.S, Invariant, DateTimeStyles.RoundtripKind);
            if (type.IsEnum) return a.N != null ? Enum.ToObject(type, long.Parse(a.N, Invariant)) : Enum.Parse(type, a.S);
            if (type == typeof(float) || type == typeof(double)) return System.Convert.ChangeType(double.Parse(a.N ?? a.S, Invariant), type, Invariant);
            if (type.IsPrimitive || type == typeof(decimal)) return System.Convert.ChangeType(decimal.Parse(a.N ?? a.S, NumberStyles.Float, Invariant), type, Invariant);
            if (type.IsArray)
            {
                var items = (a.L ?? new List<AttributeValue>()).Select(v => FromAttribute(v, type.GetElementType())).ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                Array.Copy(items, array, items.Length);
                return array;
            }
            var dictionaryOf = Generic(type, typeof(IDictionary<,>));
            if (dictionaryOf != null && a.M != null)
            {
                var target = type.IsInterface ? typeof(Dictionary<,>).MakeGenericType(dictionaryOf) : type;
                var dictionary = (IDictionary)Activator.CreateInstance(target);
                foreach (var entry in a.M)
                    dictionary[System.Convert.ChangeType(entry.Key, dictionaryOf[0], Invariant)] = FromAttribute(entry.Value, dictionaryOf[1]);
                return dictionary;
            }
            var listOf = Generic(type, typeof(ICollection<>));
            if (listOf != null && a.L != null)
            {
                var target = type.IsInterface ? typeof(List<>).MakeGenericType(listOf) : type;
                var list = Activator.CreateInstance(target);
                var add = target.GetMethod("Add", new[] { listOf[0] });
                foreach (var v in a.L) add.Invoke(list, new[] { FromAttribute(v, listOf[0]) });
                return list;
            }
            if (a.M != null) return FromMap(a.M, type);
            throw new InvalidOperationException("Cannot read a stored attribute as " + type.Name + ".");
        }

        static Type[] Generic(Type type, Type definition)
        {
            var found = (type.IsGenericType && type.GetGenericTypeDefinition() == definition ? new[] { type } : new Type[0])
                .Concat(type.GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == definition)).FirstOrDefault();
            return found == null ? null : found.GetGenericArguments();
        }

        static object Loose(AttributeValue a)
        {
            if (a.S != null) return a.S;
            if (a.N != null) return decimal.Parse(a.N, NumberStyles.Float, Invariant);
            if (a.IsBOOLSet) return a.BOOL;
            if (a.L != null) return a.L.Select(Loose).ToList();
            if (a.M != null) return a.M.ToDictionary(p => p.Key, p => Loose(p.Value));
            return null;
        }
    }
}
