// Stands in for the uFrame types the game reaches through more than one namespace (or through one its files no longer import): declared once, globally.
using System;
using System.Collections.Generic;

// Groups a view's serialized fields in the inspector.
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class UFGroupAttribute : Attribute
{
    public UFGroupAttribute(string name) { Name = name; }
    public string Name { get; private set; }
}

// Marks the bool field that switches a binding on or off in the inspector.
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public class UFToggleGroupAttribute : Attribute
{
    public UFToggleGroupAttribute(string name) { Name = name; }
    public string Name { get; private set; }
}

// Inspector hints on view model properties.
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class InspectorAttribute : Attribute
{
    public bool HideInInspector { get; set; }
}

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class InspectorRangeAttribute : Attribute
{
    public InspectorRangeAttribute(double min, double max) { Min = min; Max = max; }
    public double Min { get; private set; }
    public double Max { get; private set; }
}

// What a view model writes itself to and reads itself from (ViewModel.Write / Read).
public interface ISerializerStream
{
    bool DeepSerialize { get; set; }
    void SerializeInt(string name, int value);
    int DeserializeInt(string name);
    void SerializeBool(string name, bool value);
    bool DeserializeBool(string name);
    void SerializeString(string name, string value);
    string DeserializeString(string name);
    void SerializeFloat(string name, float value);
    float DeserializeFloat(string name);
    void SerializeVector3(string name, UnityEngine.Vector3 value);
    UnityEngine.Vector3 DeserializeVector3(string name);
    void SerializeObject(string name, object value);
    object DeserializeObject(string name);
    T DeserializeObject<T>(string name);
    void SerializeArray<T>(string name, IEnumerable<T> items);
    IEnumerable<T> DeserializeObjectArray<T>(string name);
}
