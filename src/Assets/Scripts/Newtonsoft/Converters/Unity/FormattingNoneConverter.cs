/*
 * Writes values declared as the non-generic IList interface as single-line JSON. Reads them back
 * as a List of object, because an interface cannot be created directly.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using UnityEngine;

namespace Newtonsoft.Json.Converters.Unity
{
    public class FormattingNoneConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Formatting = Formatting.None;
            // The writer's setting is saved and restored, so only this nested value is written
            // compact; the serializer's Formatting is left at None afterwards.
            Formatting formatting = writer.Formatting;
            writer.Formatting = Formatting.None;
            serializer.Serialize(writer, value);
            writer.Formatting = formatting;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, objectType == typeof(IList) ? typeof(System.Collections.Generic.List<object>) : objectType);
        }

        public override bool CanConvert(Type objectType)
        {
            // Matches only the exact IList type, not classes that implement it.
            return objectType == typeof(IList);
        }
    }
}
