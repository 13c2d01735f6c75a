/*
 * Saves and restores a portal gizmo as a GizmoPortalInfo: ids linking it to a target, a local
 * position, a world-space facing taken from transform.right, and open/close timing. DoSerialize
 * copies the transform into Info before writing JSON. Apply replaces Info and puts the transform
 * back. Both use a private converter that writes vectors as x, y, z objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace sylalia
{
    public class GizmoPortal : MonoBehaviour, ICustomSerializable
    {
        [Serializable]
        public class GizmoPortalInfo
        {
            public string Id;
            public string TargetId;
            public Vector3 Position;
            public Vector3 Direction;
            public DynamicInfo Dynamic = new DynamicInfo();
        }

        // Opens and closes the portal: TimeSpanList holds the open, closed, open... durations; Repeat < 0 repeats forever.
        [Serializable]
        public class DynamicInfo
        {
            public bool Enable;
            public List<float> TimeSpanList = new List<float>();
            public int Repeat = -1;
        }

        public GizmoPortalInfo Info = new GizmoPortalInfo();

        public string DoSerialize()
        {
            Info.Position = transform.localPosition;
            Info.Direction = transform.right;
            return JsonConvert.SerializeObject(Info, new PortalVector3Converter());
        }

        public void Apply(string data)
        {
            Info = JsonConvert.DeserializeObject<GizmoPortalInfo>(data, new PortalVector3Converter());
            // Newtonsoft keeps the initialized DynamicInfo when the key is absent; this check
            // covers an explicit null.
            if (Info.Dynamic == null)
            {
                Info.Dynamic = new DynamicInfo();
            }
            transform.localPosition = Info.Position;
            // Setting right rotates the transform so its x axis points along the saved direction.
            transform.right = Info.Direction;
        }

        // The portal data keeps vectors as {"x":..,"y":..,"z":..}.
        private class PortalVector3Converter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(Vector3);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // A JSON null reads as a null JObject, which gives Vector3.zero.
                var jo = serializer.Deserialize<Newtonsoft.Json.Linq.JObject>(reader);
                if (jo == null)
                {
                    return Vector3.zero;
                }
                // Missing components default to 0: {"x":1,"y":2} reads as (1,2,0).
                return new Vector3((float)(jo["x"] ?? 0f), (float)(jo["y"] ?? 0f), (float)(jo["z"] ?? 0f));
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                var v = (Vector3)value;
                // All three components are always written, x then y then z.
                writer.WriteStartObject();
                writer.WritePropertyName("x");
                writer.WriteValue(v.x);
                writer.WritePropertyName("y");
                writer.WriteValue(v.y);
                writer.WritePropertyName("z");
                writer.WriteValue(v.z);
                writer.WriteEndObject();
            }
        }
    }
}
