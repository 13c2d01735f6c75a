/*
 * Writes a Vector3 as a compact JSON array [x, y, z] and reads one back from the first three array
 * elements as floats; CanConvert claims only the exact Vector3 type.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Newtonsoft.Json.Converters.Unity
{
    internal class Vector3Converter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Formatting is set on the passed serializer itself, so it stays None for whatever
            // that serializer writes afterwards.
            serializer.Formatting = Formatting.None;

            Vector3 _value = (Vector3)value;

            JArray joarr = new JArray();
            joarr.Add(_value.x);
            joarr.Add(_value.y);
            joarr.Add(_value.z);

            writer.WriteRawValue(JsonConvert.SerializeObject(joarr, Formatting.None));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JArray readArr = serializer.Deserialize<JArray>(reader);

            // An array with fewer than three elements throws here; elements past the third are
            // ignored.
            return new Vector3(readArr[0].Value<float>(), readArr[1].Value<float>(), readArr[2].Value<float>());
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Vector3);
        }
    }
}
