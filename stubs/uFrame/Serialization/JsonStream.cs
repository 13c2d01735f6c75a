// Stands in for uFrame.Kernel.Serialization's JSON stream: an ISerializerStream that writes view models (and what they hold) to JSON and reads them back.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using uFrame.Kernel;
using uFrame.MVVM;

namespace uFrame.Kernel.Serialization
{
    public class JsonStream : ISerializerStream
    {
        readonly JObject root;

        public JsonStream() : this(new JObject()) { }
        public JsonStream(string json) : this(string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json)) { }
        JsonStream(JObject root) { this.root = root; }

        public bool DeepSerialize { get; set; }

        public void SerializeInt(string name, int value) { root[name] = value; }
        public int DeserializeInt(string name) { var t = root[name]; return t == null || t.Type == JTokenType.Null ? 0 : (int)t; }
        public void SerializeBool(string name, bool value) { root[name] = value; }
        public bool DeserializeBool(string name) { var t = root[name]; return t != null && t.Type != JTokenType.Null && (bool)t; }
        public void SerializeString(string name, string value) { root[name] = value; }
        public string DeserializeString(string name) { var t = root[name]; return t == null || t.Type == JTokenType.Null ? null : (string)t; }
        public void SerializeFloat(string name, float value) { root[name] = value; }
        public float DeserializeFloat(string name) { var t = root[name]; return t == null || t.Type == JTokenType.Null ? 0f : (float)t; }

        public void SerializeVector3(string name, UnityEngine.Vector3 value)
        {
            root[name] = new JObject { { "x", value.x }, { "y", value.y }, { "z", value.z } };
        }

        public UnityEngine.Vector3 DeserializeVector3(string name)
        {
            var o = root[name] as JObject;
            return o == null ? new UnityEngine.Vector3(0f, 0f, 0f) : new UnityEngine.Vector3((float)o["x"], (float)o["y"], (float)o["z"]);
        }

        public void SerializeObject(string name, object value) { root[name] = Write(value); }
        public object DeserializeObject(string name) { return Read(root[name], typeof(object)); }
        public T DeserializeObject<T>(string name) { return (T)Read(root[name], typeof(T)); }

        public void SerializeArray<T>(string name, IEnumerable<T> items)
        {
            root[name] = items == null ? (JToken)JValue.CreateNull() : new JArray(items.Select(i => Write(i)));
        }

        public IEnumerable<T> DeserializeObjectArray<T>(string name)
        {
            var arr = root[name] as JArray;
            return arr == null ? new List<T>() : arr.Select(t => (T)Read(t, typeof(T))).ToList();
        }

        // A view model: its type, then what its Write puts in a stream of its own.
        JToken Write(object value)
        {
            if (value == null) return JValue.CreateNull();
            var vm = value as ViewModel;
            if (vm == null) return JToken.FromObject(value);
            var inner = new JsonStream { DeepSerialize = DeepSerialize };
            inner.root["$type"] = vm.GetType().FullName;
            vm.Write(inner);
            return inner.root;
        }

        // A view model already in the container under its identifier is read into; else one is made.
        object Read(JToken token, Type type)
        {
            if (token == null || token.Type == JTokenType.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            var obj = token as JObject;
            var typeName = obj == null ? null : (string)obj["$type"];
            if (typeName == null) return type == typeof(object) ? token.ToObject<object>() : token.ToObject(type);
            var vmType = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null) ?? type;
            var id = (string)obj["Identifier"];
            var vm = (string.IsNullOrEmpty(id) ? null : uFrameKernel.Container.Resolve(vmType, id) as ViewModel)
                     ?? MVVMKernelExtensions.CreateViewModel(vmType, id);
            vm.Read(new JsonStream(obj) { DeepSerialize = DeepSerialize });
            return vm;
        }

        public override string ToString() { return root.ToString(Newtonsoft.Json.Formatting.None); }
    }
}
