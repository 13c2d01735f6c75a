/*
 * Saves and restores a blob gizmo drawn as a closed, solid-filled RageSpline. DoSerialize
 * refreshes ss from the transform, the spline's points and the Rigidbody2D's kinematic flag, then
 * writes it as JSON. Apply reads ss back, rebuilds the spline points and mesh, fits a
 * PolygonCollider2D to them and places the transform.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters.Unity;
using RenleDor.AEX;

namespace sylalia
{
    public class GizmoBlob : MonoBehaviour, ICustomSerializable
    {
        public RageSpline rageSpline;
        public RageSplineStyle rageSplineStyle;

        /// <summary>
        /// Kept between calls. When the spline or Rigidbody2D is absent, DoSerialize writes
        /// whatever this last held for those fields.
        /// </summary>
        public SerializeStruct ss = new SerializeStruct();

        public class SerializeStruct
        {
            public Vector3 position;
            public RageSplinePoint[] rageSplinePoints = new RageSplinePoint[0];
            public bool isKinematic;
        }

        public void InitRageSpline()
        {
            rageSpline = GetComponent<RageSpline>();
            if (rageSpline == null)
            {
                rageSpline = gameObject.AddComponent<RageSpline>();
            }

            rageSpline.Visible = true;
            rageSpline.SetOutline(RageSpline.Outline.Loop);
            rageSpline.SetFill(RageSpline.Fill.Solid);
            // The spline gets no physics of its own; Apply gives the blob a polygon collider
            // instead.
            rageSpline.SetPhysics(RageSpline.Physics.None);
            if (rageSplineStyle != null)
            {
                rageSpline.style = rageSplineStyle;
            }
        }

        public string DoSerialize()
        {
            ss.position = transform.localPosition;
            if (rageSpline != null)
            {
                ss.rageSplinePoints = rageSpline.spline.points;
            }
            var rigid = GetComponent<Rigidbody2D>();
            if (rigid != null)
            {
                ss.isKinematic = rigid.isKinematic;
            }
            return JsonConvert.SerializeObject(ss, new Vector3Converter());
        }

        public void Apply(string data)
        {
            ss = JsonConvert.DeserializeObject<SerializeStruct>(data, new Vector3Converter());
            // An explicit null point list becomes empty, so the loop and the collider path see
            // zero points.
            if (ss.rageSplinePoints == null)
            {
                ss.rageSplinePoints = new RageSplinePoint[0];
            }

            // InitRageSpline runs only when no spline is held yet, so outline, fill and style are
            // not reapplied to an existing one.
            if (rageSpline == null)
            {
                InitRageSpline();
            }

            var points = ss.rageSplinePoints;
            rageSpline.spline.points = new RageSplinePoint[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                var point = points[i];
                rageSpline.spline.points[i] = new RageSplinePoint(point.point, point.inCtrl, point.outCtrl, point.widthMultiplier, point.natural);
            }
            rageSpline.RefreshMesh();

            // the blob's body: the outline its spline's points draw
            gameObject.EnsureComponent<PolygonCollider2D>().SetPath(0, System.Array.ConvertAll(rageSpline.spline.points, p => (Vector2)p.point));

            transform.localPosition = ss.position;
            // Rotation is not saved, so it is reset to identity.
            transform.localRotation = Quaternion.identity;

            var rigid = GetComponent<Rigidbody2D>();
            if (rigid != null)
            {
                rigid.isKinematic = ss.isKinematic;
            }
        }
    }
}
