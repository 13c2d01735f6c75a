using System.Linq;
using UnityEngine;
using Newtonsoft.Json;

namespace sylalia
{
    // A conveyor belt: a chain running around two axises.
    public class GizmoBelt : MonoBehaviour, ICustomSerializable
    {
        public Transform[] Axises = new Transform[0];
        public GameObject ChainPhysics;

        public float Radius;
        public float Speed;

        public class SerializeStruct
        {
            public string Pos;
            public float Radius;
            public float Speed;
            public string[] Axises;
        }

        public void SetupChildren()
        {
            var axisGroup = transform.FindChild("AxisGroup");
            if (axisGroup == null)
            {
                axisGroup = new GameObject("AxisGroup").transform;
                axisGroup.SetParent(transform);
            }
            while (axisGroup.childCount < 2)
            {
                new GameObject("Axis").transform.SetParent(axisGroup);
            }
            Axises = new Transform[axisGroup.childCount];
            for (int i = 0; i < axisGroup.childCount; i++)
            {
                Axises[i] = axisGroup.GetChild(i);
            }

            var chain = transform.FindChild("ChainPhysics");
            if (chain == null)
            {
                chain = new GameObject("ChainPhysics").transform;
                chain.SetParent(transform);
            }
            ChainPhysics = chain.gameObject;
        }

        public string DoSerialize()
        {
            var s = new SerializeStruct
            {
                Pos = transform.localPosition.Serialize(),
                Radius = Radius,
                Speed = Speed,
                Axises = Axises.Select(a => a.localPosition.Serialize()).ToArray()
            };
            return JsonConvert.SerializeObject(s);
        }

        public void Apply(string data)
        {
            var s = JsonConvert.DeserializeObject<SerializeStruct>(data);

            SetupChildren();

            transform.localPosition = s.Pos.ParseSerialize();
            transform.localRotation = Quaternion.identity;
            Radius = s.Radius;
            Speed = s.Speed;

            if (s.Axises != null)
            {
                for (int i = 0; i < s.Axises.Length && i < Axises.Length; i++)
                {
                    Axises[i].localPosition = s.Axises[i].ParseSerialize();
                    Axises[i].localScale = Vector3.one * Radius * 2;
                }
            }
        }
    }
}
