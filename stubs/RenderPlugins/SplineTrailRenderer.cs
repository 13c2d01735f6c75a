// Stand-in for Spline Trail Renderer (Asset Store): no mesh is drawn; the trail keeps its knots as a polyline, from PathRenderMesh or from its transform while it emits
// (fullTransformEnabled off: the trail is drawn where the transform goes; on: the whole trail moves with it and draws no more).
using System.Collections.Generic;
using UnityEngine;

public class SplineTrailRenderer : MonoBehaviour
{
    public enum MeshDisposition { Continuous, Fragmented }

    public TrailSpline spline = new TrailSpline();
    public float maxLength = 50f;
    public float width = 1f;
    public float height = 1f;
    public MeshDisposition meshDisposition;
    public bool fullTransformEnabled;
    public bool forceEmitOnce;

    public Vector3 startPoint { get { return spline.knots.Count > 0 ? spline.knots[0].position : Vector3.zero; } }
    public Vector3 endPoint { get { return spline.knots.Count > 0 ? spline.knots[spline.knots.Count - 1].position : Vector3.zero; } }
    // Both directions point from the trail's end into the trail.
    public Vector3 startDirection { get { return spline.knots.Count > 1 ? (spline.knots[1].position - spline.knots[0].position).normalized : Vector3.zero; } }
    public Vector3 endDirection
    {
        get
        {
            int n = spline.knots.Count;
            return n > 1 ? (spline.knots[n - 2].position - spline.knots[n - 1].position).normalized : Vector3.zero;
        }
    }

    public void Clear() { spline.knots.Clear(); }

    public void PathRenderMesh(Vector3[] points)
    {
        spline.knots.Clear();
        foreach (var p in points) spline.knots.Add(new Knot(p));
    }

    // Adds a knot where the transform is now.
    public void forceEmit(bool ignoreFixQuad) { Emit(); }

    public void rollBack()
    {
        if (spline.knots.Count > 0) spline.knots.RemoveAt(spline.knots.Count - 1);
    }

    public void ImitateTrail(SplineTrailRenderer other)
    {
        maxLength = other.maxLength;
        width = other.width;
        height = other.height;
        meshDisposition = other.meshDisposition;
    }

    // While fullTransformEnabled is off (or once after forceEmitOnce), a knot is added each frame the transform has moved.
    void Update()
    {
        if (fullTransformEnabled && !forceEmitOnce) return;
        forceEmitOnce = false;
        Emit();
    }

    // The oldest knots go once the trail is longer than maxLength.
    void Emit()
    {
        Vector3 p = transform.position;
        int n = spline.knots.Count;
        if (n > 0 && (spline.knots[n - 1].position - p).magnitude < 0.001f) return;
        spline.knots.Add(new Knot(p));
        while (spline.knots.Count > 2 && spline.Length() > maxLength) spline.knots.RemoveAt(0);
    }
}

public class TrailSpline
{
    public List<Knot> knots = new List<Knot>();

    public float Length()
    {
        float sum = 0f;
        for (int i = 1; i < knots.Count; i++) sum += (knots[i].position - knots[i - 1].position).magnitude;
        return sum;
    }

    // The point that far along the knots, clamped to the ends.
    public Vector3 FindPositionFromDistance(float distance)
    {
        if (knots.Count == 0) return Vector3.zero;
        for (int i = 1; i < knots.Count; i++)
        {
            Vector3 a = knots[i - 1].position, b = knots[i].position;
            float seg = (b - a).magnitude;
            if (distance <= seg) return seg > 0f ? a + (b - a) * (Mathf.Max(distance, 0f) / seg) : a;
            distance -= seg;
        }
        return knots[knots.Count - 1].position;
    }
}

public class Knot
{
    public Vector3 position;

    public Knot(Vector3 position) { this.position = position; }
}
