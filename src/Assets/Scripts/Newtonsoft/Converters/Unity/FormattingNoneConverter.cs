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
            writer.WriteRawValue(JsonConvert.SerializeObject(value, Formatting.None));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return serializer.Deserialize(reader, objectType);
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IList);
        }
    }
}
