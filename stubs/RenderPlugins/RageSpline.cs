// Stand-in for RageSpline (Asset Store): no mesh is built; the spline points and the style settings are held.
using UnityEngine;

public class RageSpline : MonoBehaviour
{
    /// <summary>
    /// Each enum in this stub has a single member, while RageSpline's own enums offer several
    /// choices.
    /// </summary>
    public enum Outline { Loop }
    public enum Corner { Beak }
    public enum OutlineGradient { None }
    public enum Fill { Solid }
    public enum Emboss { None }
    public enum UVMapping { Outline, Fill }
    public enum Physics { None }
    public enum ShowCoordinates { World }

    public class Spline
    {
        public RageSplinePoint[] points = new RageSplinePoint[0];
    }

    public Spline spline = new Spline();
    public bool Visible = true;
    public int VertexDensity;
    public float antiAliasingWidth;
    public ShowCoordinates showCoordinates;
    public bool showGrid;
    public int gridExpansion;
    public float gridSize;
    public bool snapToGrid;
    public bool snapHandlesToGrid;
    public RageSplineStyle style;
    public bool styleLocalGradientPositioning;
    public bool styleLocalTexturePositioning;
    public bool styleLocalEmbossPositioning;
    public bool styleLocalAntialiasing;
    public bool styleLocalVertexCount;
    public bool styleLocalPhysicsColliderCount;

    public bool optimize;
    public float optimizeAngle;
    public Outline outline;
    public float outlineWidth;
    public float outlineNormalOffset;
    public Corner corners;
    public float outlineTexturingScaleInv;
    public OutlineGradient outlineGradient;
    public Fill fill;
    public Color fillColor1 = Color.white;
    public Emboss emboss;
    public UVMapping texturing1;
    public UVMapping texturing2;
    public Physics physics;
    public int meshRefreshes;

    public void SetOptimize(bool value) { optimize = value; }
    public void SetOptimizeAngle(float value) { optimizeAngle = value; }
    public void SetOutline(Outline value) { outline = value; }
    public void SetOutlineWidth(float value) { outlineWidth = value; }
    public void SetOutlineNormalOffset(float value) { outlineNormalOffset = value; }
    public void SetCorners(Corner value) { corners = value; }
    public void SetOutlineTexturingScaleInv(float value) { outlineTexturingScaleInv = value; }
    public void SetOutlineGradient(OutlineGradient value) { outlineGradient = value; }
    public void SetFill(Fill value) { fill = value; }
    public void SetFillColor1(Color value) { fillColor1 = value; }
    public void SetEmboss(Emboss value) { emboss = value; }
    public void SetTexturing1(UVMapping value) { texturing1 = value; }
    public void SetTexturing2(UVMapping value) { texturing2 = value; }
    public void SetPhysics(Physics value) { physics = value; }

    /// <summary>
    /// RageSpline rebuilds its mesh from the points and style here; this stub builds nothing and
    /// only counts the calls in meshRefreshes.
    /// </summary>
    public void RefreshMesh() { meshRefreshes++; }
}

public class RageSplinePoint
{
    public Vector3 point;
    public Vector3 inCtrl;
    public Vector3 outCtrl;
    public float widthMultiplier = 1f;
    public bool natural;

    public RageSplinePoint() { }

    public RageSplinePoint(Vector3 point, Vector3 inCtrl, Vector3 outCtrl, float widthMultiplier, bool natural)
    {
        this.point = point;
        this.inCtrl = inCtrl;
        this.outCtrl = outCtrl;
        this.widthMultiplier = widthMultiplier;
        this.natural = natural;
    }
}

public class RageSplineStyle : Object { }
