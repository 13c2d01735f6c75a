/*
 * Reads the "x" and "y" properties of a JSON object as floats into a Vector2; the JToken overload
 * casts to JObject first.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class DeserializeHelper
{
    public static Vector2 JObject2Vector2(this JToken jt)
    {
        return JObject2Vector2((JObject)jt);
    }

    public static Vector2 JObject2Vector2(this JObject jo)
    {
        return new Vector2(jo["x"].Value<float>(), jo["y"].Value<float>());
    }
}
