using System.Collections.Generic;
using Dest.Math;
using UnityEngine;

namespace sylalia
{
    // A Catmull-Rom spline through a list of points, open (Spline) or closed into a loop (ClosedCR),
    // evaluated by t from 0 to 1 over the whole curve, each segment between two points taking an equal share.
    public class CatmullRomSpline3Ex : MonoBehaviour
    {
        public List<Vector3> Points = new List<Vector3>();
        public SplineTypes Type = SplineTypes.Spline;

        public void UpdateData(List<Vector3> points, SplineTypes type)
        {
            Points = points == null ? new List<Vector3>() : new List<Vector3>(points);
            Type = type;
        }

        private bool Closed
        {
            get { return Type == SplineTypes.ClosedCR; }
        }

        private int SegmentCount
        {
            get
            {
                int n = Points.Count;
                if (n < 2) return 0;
                return Closed ? n : n - 1;
            }
        }

        private Vector3 PointAt(int i)
        {
            int n = Points.Count;
            if (Closed) return Points[((i % n) + n) % n];
            if (i < 0) return Points[0] * 2f - Points[1];
            if (i >= n) return Points[n - 1] * 2f - Points[n - 2];
            return Points[i];
        }

        public PositionTangent EvalPositionTangent(float t)
        {
            var result = new PositionTangent();
            int segments = SegmentCount;
            if (segments == 0)
            {
                result.Position = Points.Count > 0 ? Points[0] : Vector3.zero;
                result.Tangent = Vector3.zero;
                return result;
            }
            t = Mathf.Clamp01(t);
            float scaled = t * segments;
            int seg = Mathf.Min(Mathf.FloorToInt(scaled), segments - 1);
            float u = scaled - seg;

            Vector3 p0 = PointAt(seg - 1), p1 = PointAt(seg), p2 = PointAt(seg + 1), p3 = PointAt(seg + 2);
            float u2 = u * u, u3 = u2 * u;
            result.Position = 0.5f * ((2f * p1) + (-p0 + p2) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (-p0 + 3f * p1 - 3f * p2 + p3) * u3);
            Vector3 derivative = 0.5f * ((-p0 + p2) + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (2f * u) + (-p0 + 3f * p1 - 3f * p2 + p3) * (3f * u2));
            result.Tangent = derivative.normalized;
            return result;
        }
    }
}
