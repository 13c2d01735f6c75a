/*
 * Builds a RageSpline shape on this object from JSON of three kinds: wood (vertex positions), blob
 * (full spline points with handles) and belt (a capsule outline around two axis points). Each
 * Apply method runs InitRageSpline, replaces the spline's points, runs InitRageSpline again,
 * places the transform and calls RefreshMesh to rebuild the mesh from the new points.
 * InitRageSpline applies a fixed set of outline, fill, grid and style settings, taking the style
 * from rageSplineStyle.
 */
using System.Collections;
using UnityEngine;
using Newtonsoft.Json;

namespace sylalia
{
    public class SketchWood : MonoBehaviour
    {
        public RageSpline rageSpline;
        public RageSplineStyle rageSplineStyle;

        /// <summary>
        /// Absolute axis points of the last belt, Pos plus each relative axis, set only by
        /// ApplyForBelt.
        /// </summary>
        public Vector3 axis_0;

        public Vector3 axis_1;

        void Start()
        {
            
        }

        /// <summary>
        /// Reuses the RageSpline already on the object or adds one, so repeated calls configure a
        /// single component; each call resets the same settings and reassigns style.
        /// </summary>
        public void InitRageSpline()
        {
            rageSpline = GetComponent<RageSpline>();
            if (rageSpline == null)
            {
                rageSpline = gameObject.AddComponent<RageSpline>();
            }

            rageSpline.Visible = true;
            rageSpline.SetOptimize(true);
            rageSpline.SetOptimizeAngle(2);

            rageSpline.SetOutline(RageSpline.Outline.Loop);
            rageSpline.SetOutlineWidth(0.09f);
            rageSpline.SetOutlineNormalOffset(0);
            rageSpline.SetCorners(RageSpline.Corner.Beak);
            rageSpline.SetOutlineTexturingScaleInv(10f);
            rageSpline.SetOutlineGradient(RageSpline.OutlineGradient.None);

            rageSpline.SetFill(RageSpline.Fill.Solid);
            rageSpline.SetFillColor1(Color.white);

            rageSpline.SetEmboss(RageSpline.Emboss.None);

            rageSpline.SetTexturing1(RageSpline.UVMapping.Outline);
            rageSpline.SetTexturing2(RageSpline.UVMapping.Fill);
            rageSpline.VertexDensity = 12;
            rageSpline.antiAliasingWidth = 0.01f;
            rageSpline.SetPhysics(RageSpline.Physics.None);
            rageSpline.showCoordinates = RageSpline.ShowCoordinates.World;
            rageSpline.showGrid = true;
            rageSpline.gridExpansion = 2;
            rageSpline.gridSize = 0.1f;

            rageSpline.snapToGrid = true;
            rageSpline.snapHandlesToGrid = true;

            rageSpline.style = rageSplineStyle;

            rageSpline.styleLocalGradientPositioning = false;
            rageSpline.styleLocalTexturePositioning = true;
            rageSpline.styleLocalEmbossPositioning = false;
            rageSpline.styleLocalAntialiasing = false;
            rageSpline.styleLocalVertexCount = true;
            rageSpline.styleLocalPhysicsColliderCount = true;
        }

        public void ApplyForWood(string data)
        {
            // This first call also makes sure rageSpline exists before its points are replaced
            // below.
            InitRageSpline();

            GizmoWood.SerializeStruct dataStruct = JsonConvert.DeserializeObject<GizmoWood.SerializeStruct>(data);

            Vector3 localPos = dataStruct.Pos.ParseSerialize();

            // Each vertex becomes a point with zero in and out handles, width multiplier 1 and
            // natural set to false, in the serialized order.
            rageSpline.spline.points = new RageSplinePoint[dataStruct.Vertexes.Length];
            for(int i = 0; i < dataStruct.Vertexes.Length; i++)
            {
                GizmoWood.SerializeStruct.SerializeVertexStruct vertex = dataStruct.Vertexes[i];

                Vector3 localPosFixed = Vector3_Extend.ParseSerialize(vertex.LocalPosition);

                RageSplinePoint point = new RageSplinePoint(localPosFixed, Vector3.zero, Vector3.zero, 1f, false);
                rageSpline.spline.points[i] = point;
            }

            InitRageSpline();

            transform.localPosition = localPos;
            transform.localRotation = Quaternion.identity;

            rageSpline.RefreshMesh();
        }

        public void ApplyForBlob(string data)
        {
            InitRageSpline();

            // The Vector3Converter lets Vector3 fields such as position be read from [x, y, z]
            // arrays.
            GizmoBlob.SerializeStruct dataStruct = JsonConvert.DeserializeObject<GizmoBlob.SerializeStruct>(data
                , new Newtonsoft.Json.Converters.Unity.Vector3Converter());

            Vector3 localPos = dataStruct.position;

            RageSplinePoint[] points = dataStruct.rageSplinePoints;

            rageSpline.spline.points = new RageSplinePoint[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                RageSplinePoint point = points[i];

                rageSpline.spline.points[i] = new RageSplinePoint(point.point, point.inCtrl, point.outCtrl, point.widthMultiplier, point.natural);
            }

            InitRageSpline();

            transform.localPosition = localPos;
            transform.localRotation = Quaternion.identity;

            rageSpline.RefreshMesh();
        }

        public void ApplyForBelt(string data)
        {
            InitRageSpline();

            Hashtable dataStruct = JsonConvert.DeserializeObject<Hashtable>(data);

            // Pos is the base both relative axis points are added to; Radius is the distance of
            // every outline point from its axis point.
            Vector3 localPos = System.Convert.ToString(dataStruct["Pos"]).ParseSerialize();
            float radius = (float)System.Convert.ToDouble(dataStruct["Radius"]);
            float speed = (float)System.Convert.ToDouble( dataStruct["Speed"]);

            // Axises is a JSON array of serialized vectors nested in the outer JSON; only the
            // first two are used, and fewer than two throw.
            string[] axises = JsonConvert.DeserializeObject<string[]>(dataStruct["Axises"].ToString());

            Vector3 r_a0 = axises[0].ParseSerialize();
            Vector3 r_a1 = axises[1].ParseSerialize();

            Vector3 a0 = localPos + r_a0;
            Vector3 a1 = localPos + r_a1;

            axis_0 = a0;
            axis_1 = a1;

            // Unit direction from a1 to a0; if the two coincide, normalized yields zero and every
            // point collapses onto its axis point.
            Vector3 dirToA0 = (a0 - a1).normalized;

            // p90A0 points away from a1 and n90A0 away from a0, so each arc bulges outward from
            // its own end.
            Vector3 p90A0 = dirToA0 * radius;
            Vector3 n90A0 = -p90A0;

            // Around each axis the offsets are rotated about z from +90° down to -90° in 30°
            // steps, seven points per arc; rotating -v by +90° equals rotating v by -90°, so the
            // last a0 point and first a1 point lie on the same side and join by a straight edge.
            Vector3 p60A0 = Quaternion.Euler(0, 0, 90) * p90A0;
            Vector3 p30A0 = Quaternion.Euler(0, 0, 60) * p90A0;

            Vector3 _0A0 = Quaternion.Euler(0, 0, 30) * p90A0;

            Vector3 n30A0 = Quaternion.Euler(0, 0, 0) * p90A0;
            Vector3 n60A0 = Quaternion.Euler(0, 0, -30) * p90A0;
            Vector3 n90A0s = Quaternion.Euler(0, 0, -60) * p90A0;
            Vector3 n120A0 = Quaternion.Euler(0, 0, -90) * p90A0;
                        
            Vector3 p60A1 = Quaternion.Euler(0, 0, 90) * n90A0;
            Vector3 p30A1 = Quaternion.Euler(0, 0, 60) * n90A0;

            Vector3 _0A1 = Quaternion.Euler(0, 0, 30) * n90A0;

            Vector3 n30A1 = Quaternion.Euler(0, 0, 0) * n90A0;
            Vector3 n60A1 = Quaternion.Euler(0, 0, -30) * n90A0;
            Vector3 n90A1 = Quaternion.Euler(0, 0, -60) * n90A0;
            Vector3 n120A1 = Quaternion.Euler(0, 0, -90) * n90A0;


            // Example: a0 = (1, 0, 0), a1 = (-1, 0, 0), radius 0.5 gives the a0 arc from (1, 0.5)
            // via (1.5, 0) to (1, -0.5), then the a1 arc from (-1, -0.5) via (-1.5, 0) to (-1,
            // 0.5), and the loop closes back to (1, 0.5).
            Vector3[] points = new Vector3[]{
                a0 + p60A0, a0 + p30A0, a0 + _0A0, a0 + n30A0, a0 + n60A0, a0 + n90A0s, a0 + n120A0,
                a1 + p60A1, a1 + p30A1, a1 + _0A1, a1 + n30A1, a1 + n60A1, a1 + n90A1, a1 + n120A1,
            };

            rageSpline.spline.points = new RageSplinePoint[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                Vector3 point = points[i];

                rageSpline.spline.points[i] = new RageSplinePoint(point, Vector3.zero, Vector3.zero, 1f, false);
            }
                        
            InitRageSpline();

            // The points already include Pos, so unlike wood and blob the transform is reset to
            // the origin rather than moved to Pos.
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;

            rageSpline.RefreshMesh();
        }
    }
}
