/*
 * Builds and runs a conveyor belt gizmo. SetupChildren makes sure an AxisGroup child holds at
 * least two axis transforms and that a ChainPhysics child exists. Apply calls it, then restores
 * position, radius, speed and axis positions from JSON and shapes the chain's polygon collider
 * from the first two axises. DoSerialize writes the same fields back. While bodies touch the
 * chain, the collision callbacks overwrite their velocity.
 */
using System.Linq;
using UnityEngine;
using RenleDor.AEX;
using Newtonsoft.Json;

namespace sylalia
{
    // A conveyor belt: a chain running around two axises.
    public class GizmoBelt : MonoBehaviour, ICustomSerializable
    {
        /// <summary>
        /// SetupChildren fills this with every child of AxisGroup in child order, so it may hold
        /// more than two. Only the first two shape the chain and set the push direction.
        /// </summary>
        public Transform[] Axises = new Transform[0];
        public GameObject ChainPhysics;

        /// <summary>
        /// Half the chain's thickness. Apply also scales each restored axis to twice this, so 0.5
        /// gives scale 1.
        /// </summary>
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
            // Padding to two axises lets Apply and the collision code index 0 and 1 without
            // checking.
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
                // Copies only as many positions as both sides have. Extra saved entries are
                // dropped, and extra children keep their positions.
                for (int i = 0; i < s.Axises.Length && i < Axises.Length; i++)
                {
                    Axises[i].localPosition = s.Axises[i].ParseSerialize();
                    Axises[i].localScale = Vector3.one * Radius * 2;
                }
            }

            // The chain's outline: around both axises at the belt's radius.
            Vector2 a = Axises[0].localPosition, b = Axises[1].localPosition;
            // n is perpendicular to the axis line and Radius long. With a=(0,0), b=(4,0) and
            // Radius 0.5, n=(0,0.5) and the path is the rectangle
            // (0,-0.5),(4,-0.5),(4,0.5),(0,0.5). If a equals b, n is zero and the path collapses
            // to a point.
            var n = new Vector2(a.y - b.y, b.x - a.x).normalized * Radius;
            ChainPhysics.EnsureComponent<PolygonCollider2D>().SetPath(0, new[] { a - n, b - n, b + n, a + n });
        }

        // The chain carries what touches it along the belt at its speed: a positive speed from the first axis toward the second.
        void OnCollisionEnter2D(Collision2D coll)
        {
            // Forwarding here means the first contact step already sets the velocity.
            OnCollisionStay2D(coll);
        }

        void OnCollisionStay2D(Collision2D coll)
        {
            var body = coll.gameObject.GetComponent<Rigidbody2D>();
            if (body != null && !body.isKinematic)
            {
                // Replaces the body's velocity rather than adding to it. The Vector3 result loses
                // its z when assigned to the Vector2.
                body.velocity = (Axises[1].position - Axises[0].position).normalized * Speed;
            }
        }
    }
}
