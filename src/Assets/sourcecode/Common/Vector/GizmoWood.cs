/*
 * Builds a 2D piece from an ordered ring of child vertex transforms. It derives inset points at
 * several depths around every vertex and turns them into an edge band mesh, a triangulated fill
 * mesh, a stripe mesh whose UVs follow a controller child, and a polygon collider, then loads skin
 * sprites and materials from asset bundles. The usual pass runs from Start and from RefreshSelf,
 * which OnDrawGizmos calls in the editor: it rebuilds the vertex and axis config arrays from the
 * children, recomputes the per-vertex geometry and outlines, renders, and then measures bounds and
 * mass. The vcs array, the VertexGroup children and v3s share one index order, so they must be
 * rebuilt together before rendering. Inspector flags and a string act as one-shot triggers for
 * rebasing the transform, logging a JSON snapshot and applying one; applying JSON destroys and
 * recreates the child vertices and axes.
 */
namespace sylalia
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dest.Math;
    using Dest.Math.Ex;
    using Newtonsoft.Json;
    using RenleDor.AEX;
    using UnityEngine;

    /// <summary>
    /// Most methods assume SetupChildren has run, so VertexGroup, AxisGroup, the mesh children and
    /// the config arrays are set; they dereference them without null checks.
    /// </summary>
    public class GizmoWood : MonoBehaviour, ICustomSerializable
    {
        [Serializable]
        public class VertexConfig
        {
            public Transform Vertex;
            /// <summary>
            /// Per-vertex choice read by RefreshParam. Sharp forces a mitred corner even where the
            /// turn would allow a rounded one, and on a twig end vertex it also switches the stripe
            /// and collider outline to the square cap. It is serialized as the enum's integer
            /// (Sharp 0, Round_1x 1).
            /// </summary>
            public VertexType Round;
        }
        [Serializable]
        public class AxisConfig
        {
            public Transform Axis;
        }
        /// <summary>
        /// Geometry that RefreshParam derives for one vertex, in the owner's local space. A_1, B_1,
        /// C_1, TA_1 and TB_1 are unit-distance points from O in the same direction as their
        /// partner field; S_1 depends on the case that filled S.
        /// </summary>
        [Serializable]
        public class Vertex3
        {
            /// <summary>
            /// Local position of the vertex itself.
            /// </summary>
            public Vector3 O;
            /// <summary>
            /// A lies Depth inward from O along the normal of the incoming edge (previous vertex to
            /// O).
            /// </summary>
            public Vector3 A, A_1;
            /// <summary>
            /// B lies Depth inward from O along the normal of the outgoing edge (O to next vertex).
            /// </summary>
            public Vector3 B, B_1;
            /// <summary>
            /// C lies on the bisector of the two edge normals at Depth1, and C_2 lies on the same
            /// bisector at Depth2.
            /// </summary>
            public Vector3 C, C_1, C_2;
            /// <summary>
            /// S is the inner corner the edge mesh uses when the vertex is not rounded: the miter
            /// point for ordinary vertices, or the cap tip on twig ends, where TA and TB are the
            /// cap's outer corners.
            /// </summary>
            public Vector3 S, S_1, TA, TA_1, TB, TB_1;
            /// <summary>
            /// Points this vertex adds, in order, to the stripe outline; Ps_Collider does the same
            /// for the collider outline. GetPolygon concatenates them vertex by vertex.
            /// </summary>
            public Vector3[] Ps_Stripe;
            public Vector3[] Ps_Collider;
            /// <summary>
            /// 1 when the corner is drawn with an arc and a vertex sprite, 0 when it is mitred or
            /// capped.
            /// </summary>
            public int Rounded;
        }
        public enum VertexType
        {
            Sharp = 0,
            Round_1x = 1
        }
        /// <summary>
        /// Selects which name set the Render methods load, and Apply replaces it with overrideSkin.
        /// Changing it has no visual effect until SkinDirty is true.
        /// </summary>
        public GizmoWoodSkin currentSkin;

        /// <summary>
        /// Prefab names loaded from the structureprefab bundle and also assigned as the name of
        /// each new instance.
        /// </summary>
        private string VertexPrefabName = "GizmoWood_Vertex";

        private string AxisPrefabName = "GizmoWood_Axis";

        public bool DoDrawGizmos;

        public bool DoDrawUnityCommonGizmos = true;

        /// <summary>
        /// One-shot trigger. Standardization only does work while this is true and clears it at
        /// once, so setting it in the inspector rebases the object on the next refresh.
        /// </summary>
        public bool DoStandardization;

        /// <summary>
        /// One-shot trigger that TrySerialize consumes at the end of RefreshSelf.
        /// </summary>
        public bool DoTrySerialize;

        /// <summary>
        /// Per-skin asset names. The Render methods pick one entry from each group with a switch on
        /// currentSkin and load it from the structuresprite bundle. These are mutable statics, so a
        /// change affects every instance.
        /// </summary>
        public static string s_wood_point = "gizmo_wood_baseboard_point";
        public static string s_bathroom_point = "gizmo_BathRoom_baseboard_point";
        public static string s_garbage_point = "gizmo_Garage_baseboard_point";
        public static string s_kitchen_point = "gizmo_Kitchen_baseboard_point";
        public static string s_bedroom_point = "gizmo_Bedroom_baseboard_point";
        public static string s_backyard_point = "gizmo_Backyard_baseboard_point";

        public static string s_wood_edge = "gizmo_wood_baseboard_edge_mat";
        public static string s_bathroom_edge = "gizmo_BathRoom_baseboard_edge_mat";
        public static string s_garbage_edge = "gizmo_Garage_baseboard_edge_mat";
        public static string s_kitchen_edge = "gizmo_Kitchen_baseboard_edge_mat";
        public static string s_bedroom_edge = "gizmo_Bedroom_baseboard_edge_mat";
        public static string s_backyard_edge = "gizmo_Backyard_baseboard_edge_mat";

        public static string s_wood_fill = "gizmo_wood_fill_mat";
        public static string s_bathroom_fill = "gizmo_BathRoom_fill_mat";
        public static string s_garbage_fill = "gizmo_Garage_fill_mat";
        public static string s_kitchen_fill = "gizmo_Kitchen_fill_mat";
        public static string s_bedroom_fill = "gizmo_Bedroom_fill_mat";
        public static string s_backyard_fill = "gizmo_Backyard_fill_mat";

        public static string s_wood_stripe = "gizmo_wood_stripe_mat";
        public static string s_bathroom_stripe = "gizmo_BathRoom_stripe_mat";
        public static string s_garbage_stripe = "gizmo_Garage_stripe_mat";
        public static string s_kitchen_stripe = "gizmo_Kitchen_stripe_mat";
        public static string s_bedroom_stripe = "gizmo_Bedroom_stripe_mat";
        public static string s_backyard_stripe = "gizmo_Backyard_stripe_mat";

        public static string s_wood_axis_fixed = "gizmo_wood_axis_fixed";
        public static string s_bathroom_axis_fixed = "gizmo_BathRoom_axis_fixed";
        public static string s_garbage_axis_fixed = "gizmo_Garage_axis_fixed";
        public static string s_kitchen_axis_fixed = "gizmo_Kitchen_axis_fixed";
        public static string s_bedroom_axis_fixed = "gizmo_Bedroom_axis_fixed";
        public static string s_backyard_axis_fixed = "gizmo_Backyard_axis_fixed";

        /// <summary>
        /// As initialised, only the wood roll name is non-empty; RenderAxis treats an empty name as
        /// no roll sprite and hides the roll child.
        /// </summary>
        public static string s_wood_axis_roll = "gizmo_wood_axis_roll";
        public static string s_bathroom_axis_roll = string.Empty;
        public static string s_garbage_axis_roll = string.Empty;
        public static string s_kitchen_axis_roll = string.Empty;
        public static string s_bedroom_axis_rool = string.Empty;
        public static string s_backyard_axis_rool = string.Empty;

        /// <summary>
        /// Gates the sprite and material loads in the Render methods. It starts true and is set
        /// again by Apply; RefreshSelf clears it after rendering, while Start leaves it unchanged.
        /// </summary>
        public bool SkinDirty = true;

        public static bool ForceSelect = true;

        /// <summary>
        /// 获取皮肤通过 stageId
        /// </summary>
        /// <param name="stageId"></param>
        /// <returns></returns>
        public static GizmoWoodSkin StageId2Skin(string stageId)
        {
            var result = GizmoWoodSkin.WOOD;

            // Takes the text after the first underscore as a number. An id without an underscore
            // throws IndexOutOfRangeException, a non-numeric part throws FormatException, and text
            // after a second underscore is ignored.
            var stageIndex = int.Parse(stageId.Split('_')[1]);

            // Groups stages in blocks of 30 by integer division: 1–30 give 0, 31–60 give 1, 61–90
            // give 2. For example, stage 75 gives 74/30 = 2, which is BATHROOM. Stage 181 and
            // above match no case and keep the WOOD default; stage 0 gives -1/30 = 0 because C#
            // truncates toward zero.
            var b = Mathf.FloorToInt((stageIndex - 1) / 30);

            switch (b)
            {
                case 0:
                    {
                        result = GizmoWoodSkin.GARBAGE;
                    }
                    break;
                case 1:
                    {
                        result = GizmoWoodSkin.WOOD;
                    }
                    break;
                case 2:
                    {
                        result = GizmoWoodSkin.BATHROOM;
                    }
                    break;
                case 3:
                    {
                        result = GizmoWoodSkin.KITCHEN;
                    }
                    break;
                case 4:
                    {
                        result = GizmoWoodSkin.BEDROOM;
                    }
                    break;
                case 5:
                    {
                        result = GizmoWoodSkin.BACKYARD;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Per-vertex settings in VertexGroup child order. PrevIdx and NextIdx wrap on its length,
        /// so its length must match VertexGroup.childCount whenever RefreshParam runs.
        /// </summary>
        public GizmoWood.VertexConfig[] vcs;
        /// <summary>
        /// Axis entries in AxisGroup child order. Its length decides in Standardization_Physics
        /// whether the body is kinematic.
        /// </summary>
        public GizmoWood.AxisConfig[] acs;
        public GameObject Edge;
        public GameObject Fill;
        public GameObject Stripe;
        public GameObject Stripe_Controller;
        /// <summary>
        /// SetupChildren sets this to the object itself; the PolygonCollider2D and Rigidbody2D are
        /// read from it.
        /// </summary>
        public GameObject Physics;
        /// <summary>
        /// Marks a piece whose vertex list runs out along a path and back again (see
        /// ConvertToTwig). Index 0 and index Length/2 are then open ends that get square caps
        /// instead of corners.
        /// </summary>
        public bool IsTwig;
        /// <summary>
        /// Inset distance of the edge band: A, B and the miter point S lie this far inside the
        /// outline. It is also the divisor of the miter ratio, so zero gives infinite or NaN stripe
        /// and collider points at mitred corners.
        /// </summary>
        public float Depth;
        /// <summary>
        /// Distances along the corner bisector for C and C_2, and along the miter for S_1.
        /// </summary>
        public float Depth1;
        public float Depth2;
        /// <summary>
        /// Radius of the stripe outline around each vertex; Depth_Collider plays the same role for
        /// the collider outline.
        /// </summary>
        public float Depth_Stripe;
        public float Depth_Collider;

        /// <summary>
        /// 固定强烈推荐用逆时针放置
        /// </summary>
        public Transform VertexGroup;
        /// <summary>
        /// Parent of the axis objects found by SetupChildren. Each child carries a HingeJoint2D and
        /// the fixed and roll sprite children.
        /// </summary>
        public Transform AxisGroup;

        /// <summary>
        /// Rebuilt by RefreshParam with one entry per VertexGroup child, in the same order as vcs.
        /// </summary>
        public Vertex3[] v3s;

        /// <summary>
        /// Outlines that GetPolygon assembles from the Ps_Stripe and Ps_Collider points. The stripe
        /// outline feeds RenderStripe, and the collider outline becomes the PolygonCollider2D path.
        /// </summary>
        public Polygon2Ex polygon_stripe;
        public Polygon2Ex polygon_collider;

        public static bool ForceDetail = false;
        /// <summary>
        /// JSON waiting to be applied; TryApply consumes and clears it at the start of RefreshSelf.
        /// </summary>
        public string DoTryApply = string.Empty;

        /// <summary>
        /// Filled by GetCenter. CenterWorld is the centre of these bounds and becomes the new pivot
        /// in the next Standardization; CenterOfGravity and TotalMass copy the Rigidbody2D values.
        /// </summary>
        public Bounds RenderBounds;
        public Vector3 CenterWorld;
        public Vector3 CenterOfGravity;
        public float TotalMass;

        /// <summary>
        /// Wraps below zero. With 5 vertices, index 0 gives (-1 + 5) % 5 = 4; adding the length
        /// first keeps the C# remainder from going negative. An empty vcs makes the remainder throw
        /// DivideByZeroException.
        /// </summary>
        public int PrevIdx(int idx)
        {
            var result = idx - 1;
            result = (result + vcs.Length) % vcs.Length;
            return result;
        }

        /// <summary>
        /// Wraps past the end: with 5 vertices, index 4 gives 5 % 5 = 0. Like PrevIdx it uses
        /// vcs.Length, so both assume vcs matches the children.
        /// </summary>
        public int NextIdx(int idx)
        {
            var result = idx + 1;
            result = result % vcs.Length;
            return result;
        }

        /// <summary>
        /// Rebuilds vcs and acs from the current VertexGroup and AxisGroup children and caches the
        /// mesh child objects. Settings survive reordering because old entries are matched by
        /// Transform, not by index. A missing child (VertexGroup, AxisGroup, Edge, Fill, Stripe or
        /// Stripe/Stripe_Controller) gives a null result that throws when dereferenced.
        /// </summary>
        public void SetupChildren()
        {
            VertexGroup = transform.FindChild("VertexGroup");

            // The old array is kept aside so its settings can be carried into the rebuilt one.
            var oldVcs = vcs;
            vcs = new VertexConfig[VertexGroup.childCount];
            for (var i = 0; i < VertexGroup.childCount; i++)
            {
                var vertex = VertexGroup.GetChild(i);
                if (oldVcs != null)
                {
                    // An old entry is reused only when exactly one entry points at this child;
                    // none or duplicates fall through to a fresh default.
                    var vcs2 = oldVcs.Where(vc => vc.Vertex == vertex);
                    if (vcs2.Count() == 1)
                    {
                        var vc = vcs2.Single();

                        vcs[i] = vc;
                    }
                }
                // New vertices default to Round_1x, so they are rounded wherever their geometry
                // allows.
                if (vcs[i] == null)
                {
                    vcs[i] = new VertexConfig()
                    {
                        Vertex = VertexGroup.GetChild(i),
                        Round = VertexType.Round_1x
                    };
                }
            }
            Edge = transform.FindChild("Edge").gameObject;
            Fill = transform.FindChild("Fill").gameObject;
            Stripe = transform.FindChild("Stripe").gameObject;
            Stripe_Controller = transform.FindChild("Stripe/Stripe_Controller").gameObject;

            Physics = gameObject;

            AxisGroup = transform.FindChild("AxisGroup");
            // Same reuse rule as for vertices; an axis entry carries only its Transform.
            var oldAcs = acs;
            acs = new AxisConfig[AxisGroup.childCount];
            for (var i = 0; i < AxisGroup.childCount; i++)
            {
                var axis = AxisGroup.GetChild(i);
                if (oldAcs != null)
                {
                    var acs2 = oldAcs.Where(ac => ac.Axis == axis);
                    if (acs2.Count() == 1)
                    {
                        var ac = acs2.Single();

                        acs[i] = ac;
                    }
                }
                if (acs[i] == null)
                {
                    acs[i] = new AxisConfig()
                    {
                        Axis = AxisGroup.GetChild(i)
                    };
                }
            }
        }
        /// <summary>
        /// Turns vertex local positions into v3s in three passes: per-vertex inset points and arcs,
        /// miter points for corners that are not rounded, and square caps at the two twig ends.
        /// GetPolygon then builds the outlines. It reads positions from VertexGroup but settings
        /// from vcs, so SetupChildren must have run since the children last changed.
        /// </summary>
        public void RefreshParam()
        {
            v3s = new Vertex3[VertexGroup.childCount];
            for (int i = 0, length = VertexGroup.childCount; i < length; i++)
            {
                // Neighbours wrap around, so the first and last vertices treat each other as
                // neighbours and the outline is closed.
                var vp = VertexGroup.GetChild(PrevIdx(i));
                var v = VertexGroup.GetChild(i);
                var vn = VertexGroup.GetChild(NextIdx(i));

                var o = v.localPosition; //夹角
                var p = vp.localPosition; //圆
                var n = vn.localPosition; //圆

                var pn = n - o;
                // Rotating the direction to the next vertex by +90 degrees about z puts the normal
                // on its left. With counter-clockwise placement, as the VertexGroup comment asks,
                // the left side is the interior, so B lands Depth inside the outgoing edge.
                var pn_90p = Quaternion.Euler(0, 0, 90) * pn;
                var pn_normal = pn_90p.normalized;
                var pn_normal_d = pn_normal * (Depth); var a = o + pn_normal_d; var g1 = o + pn_normal;

                // The incoming edge (previous vertex to O) gets the same left normal, which places
                // A inside that edge.
                var po = o - p;
                //以一个重计算方向
                var po_90p = Quaternion.Euler(0, 0, 90) * po;
                var po_normal = po_90p.normalized;
                var po_normal_d = po_normal * (Depth); var c = o + po_normal_d; var h1 = o + po_normal;

                // Measures the turn from the incoming normal to the outgoing one. ToAngleAxis
                // returns 0–360 degrees, so angles above 180 are folded back with the axis
                // flipped. That leaves the smaller turn, with its sense in the sign of the axis z.
                var dir_off = Quaternion.FromToRotation(po_normal, pn_normal);
                dir_off.ToAngleAxis(out var angle_ab, out var v3_axis);
                if (angle_ab > 180)
                {
                    angle_ab = 360 - angle_ab;
                    v3_axis = -v3_axis;
                }
                // Rotates the incoming normal by half the turn in the turn's own sense, which
                // gives the bisector of the two normals. For example, normals at 0 and 90 degrees
                // (axis z positive) give a bisector at 45 degrees.
                var b_dir = Quaternion.Euler(0, 0, -angle_ab / 2 * Mathf.Sign(-(v3_axis).z)) * po_normal;
                var b_dir_d = b_dir * Depth1;
                var b = o + b_dir_d; var j1 = o + b_dir;
                var b1 = o + b_dir * Depth2;

                // Splits the turn into floor(angle / 15) equal steps, with at least one. A 90
                // degree turn gives 6 steps of 15 and 7 points, a 40 degree turn gives 2 steps of
                // 20, and a 10 degree turn gives 1 step, so the arc always includes both ends.
                var roundDef = 15f;
                var roundCount = (int)(angle_ab / roundDef);
                if (roundCount == 0) roundCount = 1;
                var roundStep = angle_ab / roundCount;
                var ps_stripe = new Vector3[roundCount + 1];
                var ps_collider = new Vector3[roundCount + 1];
                for (int j = 0; j <= roundCount; j++)
                {
                    // The arc sweeps clockwise from the incoming normal, centred on O, and ends on
                    // the outgoing normal only when the turn is clockwise. Anticlockwise turns are
                    // marked not rounded below, and the second pass replaces their arrays.
                    var down_dir = Quaternion.Euler(0, 0, -roundStep * j) * po_normal;
                    var dir = down_dir * Depth_Stripe;
                    var target = o + dir;
                    ps_stripe[j] = target;
                    ps_collider[j] = o + (down_dir * Depth_Collider);
                }

                // Diagnostic output, limited to an object with this exact name.
                if (this.name == "GizmoWood_debug")
                    Debug.LogFormat("i:{0} angle_ab:{1} axis:{2}", i, angle_ab, (v3_axis).ToString());

                // A vertex is rounded only when the turn's axis z is not positive and its config
                // is not Sharp. With counter-clockwise placement, an anticlockwise turn is a
                // convex corner, where the two inset lines cross and need a miter; at a clockwise
                // (reflex) turn they part, and the arc around O bridges them.
                int isRound = 1;
                if ((v3_axis).z > 0) isRound = 0;
                if (vcs[i].Round == VertexType.Sharp) isRound = 0;

                // S stays zero here; the second pass or the twig pass fills it for the vertices
                // that need it.
                v3s[i] = new Vertex3()
                {
                    O = o,
                    A = c, A_1 = h1,
                    B = a, B_1 = g1,
                    C = b, C_1 = j1,
                    C_2 = b1,
                    S = Vector3.zero,
                    Ps_Stripe = ps_stripe,
                    Ps_Collider = ps_collider,
                    Rounded = isRound
                };


            }
            // Runs after every entry exists, because each mitred vertex needs its neighbours'
            // inset points.
            for (var i = 0; i < v3s.Length; i++)
            {
                var vp = v3s[PrevIdx(i)];
                var v = v3s[i];
                var vn = v3s[NextIdx(i)];

                // Vertex3 is a class, so v refers to the entry in v3s and the writes below change
                // that entry directly.
                if (v.Rounded == 0)
                {
                    // The previous B and this A both lie on the inset line of the incoming edge,
                    // and the second line is the inset of the outgoing edge, so their crossing is
                    // the miter point.
                    var line_1 = Line2Ex.CreateWithTwoPoint(vp.B, v.A);
                    var line_2 = Line2Ex.CreateWithTwoPoint(v.B, vn.A);
                    if (Intersection.FindLine2Line2(ref line_1.baseLine, ref line_2.baseLine, out var intrPoint2))
                    {
                        v.S = intrPoint2.Point;
                    }
                    else
                    {
                        // Parallel inset lines have no crossing, so the unit bisector point is
                        // used instead.
                        v.S = v.C_1;
                    }

                    var ba = v.S - v.O;
                    var ba_normal = ba.normalized;
                    v.S_1 = ba_normal * Depth1 + v.O;
                    var dist = Vector3.Distance(v.S, v.O);
                    // Ratio of miter length to inset depth, reused to put the single stripe and
                    // collider point on the same ray at their own depths. For example, a right
                    // angle with Depth 1 puts S about 1.414 from O, so with Depth_Stripe 0.5 the
                    // stripe point lands about 0.707 from O, at the corner of the 0.5 inset.
                    var dist2 = dist / Depth;
                    v.Ps_Stripe = new Vector3[] { v.O + ba_normal * Depth_Stripe * dist2 };
                    v.Ps_Collider = new Vector3[] { v.O + ba_normal * Depth_Collider * dist2 };
                }
            }
            // Twig ends: vertex 0 and vertex Length/2 are the two ends of the doubled path. Each
            // gets a square cap built from the direction that leaves the path at that end.
            if (IsTwig)
            {
                var TA = Vector3.zero;
                var TA_2 = Vector3.zero;
                var TA_3 = Vector3.zero;
                var TA_1 = Vector3.zero;
                var TB_3 = Vector3.zero;
                var TB_1 = Vector3.zero;

                var first = 0;
                var vFirst = v3s[first];
                // The direction from vertex 1 through vertex 0 points outward off the first end.
                var lastFirst = v3s[NextIdx(first)];
                {
                    var dir_1 = vFirst.O - lastFirst.O;
                    var dir_1_normal = dir_1.normalized;
                    // The tip lies Depth beyond the end, and TA_3 and TB_3 step Depth to the left
                    // and right of it. The outer cap corners therefore sit Depth times the square
                    // root of 2 from O, on the 45-degree diagonals.
                    var dir_1_normal_d = dir_1_normal * Depth;
                    TA_2 = vFirst.O + dir_1_normal;
                    TA = vFirst.O + dir_1_normal_d;
                    var dir_1_normal_d_90p = Quaternion.Euler(0, 0, 90) * dir_1_normal_d;
                    TA_3 = TA + dir_1_normal_d_90p;
                    TA_1 = vFirst.O + (TA_3 - vFirst.O).normalized;
                    var dir_1_normal_d_90p_r = Quaternion.Euler(0, 0, -90) * dir_1_normal_d;
                    TB_3 = TA + dir_1_normal_d_90p_r;
                    TB_1 = vFirst.O + (TB_3 - vFirst.O).normalized;

                    // S becomes the tip beyond the end and S_1 its unit point; TA and TB become
                    // the outer cap corners, with unit points TA_1 and TB_1.
                    v3s[first].S = TA;
                    v3s[first].S_1 = TA_2;
                    v3s[first].TA = TA_3;
                    v3s[first].TA_1 = TA_1;
                    v3s[first].TB = TB_3;
                    v3s[first].TB_1 = TB_1;

                    // Tested on the config rather than on Rounded, so only an explicitly Sharp end
                    // switches its outline to the square cap. vFirst is the same object as
                    // v3s[first], so vFirst.TA and vFirst.TB read the corners just stored. The
                    // root-2 factor puts the diagonal points at the stripe or collider depth
                    // beyond the end and the same distance to each side.
                    if (vcs[first].Round == VertexType.Sharp)
                    {
                        vFirst.Ps_Stripe = new Vector3[] {
                            vFirst.O + (vFirst.A - vFirst.O).normalized * Depth_Stripe,
                            vFirst.O + (vFirst.TA - vFirst.O).normalized * Depth_Stripe * Mathf.Sqrt(2),
                            vFirst.O + (vFirst.TB - vFirst.O).normalized * Depth_Stripe * Mathf.Sqrt(2),
                            vFirst.O + (vFirst.B - vFirst.O).normalized * Depth_Stripe

                        };
                        vFirst.Ps_Collider = new Vector3[] {
                            vFirst.O + (vFirst.A - vFirst.O).normalized * Depth_Collider,
                            vFirst.O + (vFirst.TA - vFirst.O).normalized * Depth_Collider * Mathf.Sqrt(2),
                            vFirst.O + (vFirst.TB - vFirst.O).normalized * Depth_Collider * Mathf.Sqrt(2),
                            vFirst.O + (vFirst.B - vFirst.O).normalized * Depth_Collider

                        };
                    }
                }
                var third = 0;
                var TD = Vector3.zero;
                var TD_2 = Vector3.zero;
                var TD_3 = Vector3.zero;
                var TD_1 = Vector3.zero;
                var TC_3 = Vector3.zero;
                var TC_1 = Vector3.zero;

                // The far end is at Length/2, rounded down. With 6 vertices (path 0,1,2,3 followed
                // by copies of 2 and 1) it is index 3, and its outward direction comes from the
                // previous vertex.
                third = (int)(v3s.Length / 2f);
                var vThird = v3s[third];
                var lastThird = v3s[PrevIdx(third)];
                {
                    var dir_3 = vThird.O - lastThird.O;
                    var dir_3_normal = dir_3.normalized;
                    var dir_3_normal_d = dir_3_normal * Depth;
                    TD_2 = vThird.O + dir_3_normal;
                    TD = vThird.O + dir_3_normal_d;
                    var dir_3_normal_d_90p = Quaternion.Euler(0, 0, 90) * dir_3_normal_d;
                    TD_3 = TD + dir_3_normal_d_90p;
                    TD_1 = vThird.O + (TD_3 - vThird.O).normalized;
                    var dir_3_normal_d_90p_r = Quaternion.Euler(0, 0, -90) * dir_3_normal_d;
                    TC_3 = TD + dir_3_normal_d_90p_r;
                    TC_1 = vThird.O + (TC_3 - vThird.O).normalized;

                    v3s[third].S = TD;
                    v3s[third].S_1 = TD_2;
                    v3s[third].TA = TD_3;
                    v3s[third].TA_1 = TD_1;
                    v3s[third].TB = TC_3;
                    v3s[third].TB_1 = TC_1;

                    // Same rule and construction as for the first end.
                    if (vcs[third].Round == VertexType.Sharp)
                    {
                        vThird.Ps_Stripe = new Vector3[] {
                            vThird.O + (vThird.A - vThird.O).normalized * Depth_Stripe,
                            vThird.O + (vThird.TA - vThird.O).normalized * Depth_Stripe * Mathf.Sqrt(2),
                            vThird.O + (vThird.TB - vThird.O).normalized * Depth_Stripe * Mathf.Sqrt(2),
                            vThird.O + (vThird.B - vThird.O).normalized * Depth_Stripe

                        };
                        vThird.Ps_Collider = new Vector3[] {
                            vThird.O + (vThird.A - vThird.O).normalized * Depth_Collider,
                            vThird.O + (vThird.TA - vThird.O).normalized * Depth_Collider * Mathf.Sqrt(2),
                            vThird.O + (vThird.TB - vThird.O).normalized * Depth_Collider * Mathf.Sqrt(2),
                            vThird.O + (vThird.B - vThird.O).normalized * Depth_Collider

                        };
                    }

                }
            }
            // Outlines are built last because the second and twig passes may have replaced
            // Ps_Stripe and Ps_Collider.
            GetPolygon();
        }

        /// <summary>
        /// 获取碰撞多边形
        /// </summary>
        private void GetPolygon()
        {
            // Concatenates each vertex's stripe and collider points in v3s order, so the outlines
            // follow vertex order, and the Vector2 cast drops z. A null v3s produces empty
            // polygons.
            var stripe = new List<Vector2>();
            var collider = new List<Vector2>();

            if (v3s != null)
            {
                for (int i = 0; i < v3s.Length; i++)
                {
                    var v3Item = v3s[i];
                    stripe.AddRange(v3Item.Ps_Stripe.Select(v3 => (Vector2)v3).ToList());
                    collider.AddRange(v3Item.Ps_Collider.Select(v3 => (Vector2)v3).ToList());
                }
            }
            polygon_stripe = new Polygon2Ex(stripe.ToArray());

            polygon_collider = new Polygon2Ex(collider.ToArray());
        }
        /// <summary>
        /// Re-centres the object without moving its vertices or axes in the world. Children are
        /// detached, the root moves to CenterWorld with rotation and scale reset, and the children
        /// are reparented so their local coordinates are re-expressed against the new origin.
        /// ignoreCoreTransform keeps the root transform, which Apply uses after restoring the saved
        /// position.
        /// </summary>
        public void Standardization(bool ignoreCoreTransform = false)
        {
            if (DoStandardization)
            {
                DoStandardization = false;

                // Detaching first is what keeps the world positions; moving the root with the
                // children attached would drag them along.
                VertexGroup.DetachChildren();
                AxisGroup.DetachChildren();
                if (!ignoreCoreTransform)
                {
                    // CenterWorld comes from the most recent GetCenter, so the new pivot is the
                    // centre of the bounds as last measured.
                    transform.position = (CenterWorld);
                    transform.localRotation = (Quaternion.identity);
                    transform.localScale = (Vector3.one);
                }
                foreach (var item in vcs)
                {
                    // SetParent keeps the world position by default, which turns the root move
                    // into a change of local coordinates.
                    item.Vertex.SetParent(VertexGroup);
                    item.Vertex.localRotation = (Quaternion.identity);
                    item.Vertex.localScale = (Vector3.one);
                }
                foreach (var item in acs)
                {
                    item.Axis.SetParent(AxisGroup);
                    // Projecting onto the plane with normal Vector3.back zeroes the local z of
                    // each axis.
                    item.Axis.localPosition = Vector3.ProjectOnPlane(item.Axis.localPosition, Vector3.back);
                    item.Axis.localRotation = (Quaternion.identity);
                    item.Axis.localScale = (Vector3.one);
                }
                // Geometry and the collider path are rebuilt from the rebased positions.
                this.RefreshParam();
                this.Standardization_Physics();
            }
        }

        /// <summary>
        /// Copies the collider outline into path 0 of the PolygonCollider2D on Physics; both that
        /// collider and a Rigidbody2D must be present on the object.
        /// </summary>
        private void Standardization_Physics()
        {
            var poly = Physics.GetComponent<PolygonCollider2D>();
            poly.SetPath(0, polygon_collider.Vertices);
            var rig = Physics.GetComponent<Rigidbody2D>();
            // Two or more axes make the body kinematic; with none or one it stays dynamic.
            rig.isKinematic = acs.Length >= 2;

            rig.collisionDetectionMode = CollisionDetectionMode2D.Continuous;

        }

        void DrawGizmos()
        {

        }

        void ForceChangeSelect()
        {
        }

        /// <summary>
        /// Unity calls this in the editor while it draws gizmos, so those repaints run the full
        /// rebuild and any pending trigger.
        /// </summary>
        void OnDrawGizmos()
        {
            this.RefreshSelf();
        }

        /// <summary>
        /// Full rebuild in an order the steps rely on. Pending JSON comes first so the rest sees
        /// the new children; then come the rebase, configs and geometry, and finally rendering,
        /// which reads v3s and the polygons.
        /// </summary>
        public void RefreshSelf()
        {
            this.TryApply();
            this.Standardization();
            this.SetupChildren();
            this.RefreshParam();
            this.RenderVertex();
            this.RenderEdge();
            this.RenderFill();
            this.RenderStripe();
            this.RenderAxis();
            // Cleared only after every Render method has run, so each one reloads its skin assets
            // once per change.
            SkinDirty = false;
            // Bounds are measured after rendering so they cover the freshly built meshes.
            this.GetCenter();
            this.TrySerialize();
            this.DrawGizmos(); //不再画硬编码图形
        }

        /// <summary>
        /// 渲染轴
        /// </summary>
        public void RenderAxis()
        {
            // Axis sprites depend only on the skin, so nothing happens unless SkinDirty is set; an
            // unknown skin throws ArgumentOutOfRangeException.
            if (SkinDirty)
            {
                for (int j = 0; j < AxisGroup.childCount; j++)
                {
                    var axis = AxisGroup.GetChild(j);

                    var spriteName2_fiexd = string.Empty;
                    var spriteName2_roll = string.Empty;
                    switch (currentSkin)
                    {
                        case GizmoWoodSkin.WOOD:
                            {
                                spriteName2_fiexd = s_wood_axis_fixed;
                                spriteName2_roll = s_wood_axis_roll;
                            }
                            break;
                        case GizmoWoodSkin.BATHROOM:
                            {
                                spriteName2_fiexd = s_bathroom_axis_fixed;
                                spriteName2_roll = s_bathroom_axis_roll;
                            }
                            break;
                        case GizmoWoodSkin.GARBAGE:
                            {
                                spriteName2_fiexd = s_garbage_axis_fixed;
                                spriteName2_roll = s_garbage_axis_roll;
                            }
                            break;
                        case GizmoWoodSkin.KITCHEN:
                            {
                                spriteName2_fiexd = s_kitchen_axis_fixed;
                                spriteName2_roll = s_kitchen_axis_roll;
                            }
                            break;
                        case GizmoWoodSkin.BEDROOM:
                            {
                                spriteName2_fiexd = s_bedroom_axis_fixed;
                                spriteName2_roll = s_bedroom_axis_rool;
                            }
                            break;
                        case GizmoWoodSkin.BACKYARD:
                            {
                                spriteName2_fiexd = s_backyard_axis_fixed;
                                spriteName2_roll = s_backyard_axis_rool;
                            }
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    // Each axis child must contain children named fixed and roll that carry
                    // SpriteRenderer components.
                    var axis_fixed = AssetBundleManager.GetSprite("structuresprite", spriteName2_fiexd, "GameDesign");
                    Sprite axis_roll = null;
                    // An empty roll name skips the lookup, and the roll child is then hidden with
                    // its renderer disabled.
                    if (!string.IsNullOrEmpty(spriteName2_roll))
                    {
                        axis_roll = AssetBundleManager.GetSprite("structuresprite", spriteName2_roll, "GameDesign");
                    }
                    
                    axis.FindChild("fixed").GetComponent<SpriteRenderer>().sprite = axis_fixed;
                    if (axis_roll != null)
                    {
                        axis.FindChild("roll").GetComponent<SpriteRenderer>().sprite = axis_roll;
                        axis.FindChild("roll").GetComponent<SpriteRenderer>().enabled = true;
                        axis.FindChild("roll").gameObject.SetActive(true);
                    }
                    else
                    {
                        axis.FindChild("roll").GetComponent<SpriteRenderer>().enabled = false;
                        axis.FindChild("roll").gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the vertex sprite only at rounded corners, which are also the corners where
        /// RenderEdge leaves the wedge between A and B uncovered. It walks v3s and vcs with the
        /// same index, so they must match in length.
        /// </summary>
        public void RenderVertex()
        {
            var count = v3s.Length;
            for (int i = 0; i < count; i++)
            {
                var v3 = v3s[i];
                // GetComponentInChildren also finds a renderer on the vertex object itself; if
                // none is found, tr is null and the next access throws.
                var tr = vcs[i].Vertex.GetComponentInChildren<SpriteRenderer>();
                if (v3.Rounded == 0)
                {
                    tr.enabled = false;
                }
                else
                {
                    tr.enabled = true;
                }
                // The sprite swap happens only on a skin change, while the visibility above is
                // updated on every call.
                if (SkinDirty)
                {
                    var spriteName2 = string.Empty;
                    switch (currentSkin)
                    {
                        case GizmoWoodSkin.WOOD:
                            {
                                spriteName2 = s_wood_point;
                            }
                            break;
                        case GizmoWoodSkin.BATHROOM:
                            {
                                spriteName2 = s_bathroom_point;
                            }
                            break;
                        case GizmoWoodSkin.GARBAGE:
                            {
                                spriteName2 = s_garbage_point;
                            }
                            break;
                        case GizmoWoodSkin.KITCHEN:
                            {
                                spriteName2 = s_kitchen_point;
                            }
                            break;
                        case GizmoWoodSkin.BEDROOM:
                            {
                                spriteName2 = s_bedroom_point;
                            }
                            break;
                        case GizmoWoodSkin.BACKYARD:
                            {
                                spriteName2 = s_backyard_point;
                            }
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    var sprite2 = AssetBundleManager.GetSprite("structuresprite", spriteName2, "GameDesign");
                    tr.sprite = sprite2;
                }
            }

        }

        /// <summary>
        /// Builds the edge band as one quad per outline edge, running outside from O to the next O
        /// and inside between the two inner points. Each twig end that is not rounded adds one cap
        /// triangle. An existing shared mesh is reused when present.
        /// </summary>
        public void RenderEdge()
        {
            var mf = Edge.GetComponent<MeshFilter>();
            var mesh = mf.sharedMesh;
            if (mesh == null)
            {
                mesh = new Mesh();
            }

            // Counts twig end caps: each end that is not rounded adds 3 vertices and 3 triangle
            // indices after the quads.
            var hasRoundedCount = 0;
            if (IsTwig)
            {
                if (v3s[0].Rounded == 0)
                {
                    hasRoundedCount++;
                }
                if (v3s[v3s.Length / 2].Rounded == 0)
                {
                    hasRoundedCount++;
                }
            }

            var count = v3s.Length;
            // For example, 6 vertices with both caps give 24 + 6 = 30 vertices and 36 + 6 = 42
            // indices, with the caps using vertices 24–29 and indices 36–41.
            var vertices = new Vector3[count * 4 + hasRoundedCount * 3];
            var uv = new Vector2[count * 4 + hasRoundedCount * 3];
            var triangles = new int[count * 6 + hasRoundedCount * 3];

            if (IsTwig)
            {
                // Cap slots start after the quads. If the first end has no cap, the offsets are
                // not advanced, so the second cap takes the first slot and the arrays stay full.
                int idx_1 = count * 4 + 0;
                int idx_2 = count * 4 + 1;
                int idx_3 = count * 4 + 2;
                int idx_4 = count * 6 + 0;
                int idx_5 = count * 6 + 1;
                int idx_6 = count * 6 + 2;
                bool isIfTriangle = false;
                var idx = 0;
                if (v3s[idx].Rounded == 0)
                {
                    vertices[idx_1] = v3s[idx].O;
                    vertices[idx_2] = v3s[idx].TA;
                    vertices[idx_3] = v3s[idx].TB;
                    // Cap UVs put O at the bottom middle and the two outer corners across the top.
                    uv[idx_1] = new Vector2(0.5f, 0);
                    uv[idx_2] = new Vector2(0, 1);
                    uv[idx_3] = new Vector2(1, 1);
                    triangles[idx_4] = idx_1;
                    triangles[idx_5] = idx_2;
                    triangles[idx_6] = idx_3;

                    isIfTriangle = true;
                }

                if (isIfTriangle)
                {
                    idx_1 += 3;
                    idx_2 += 3;
                    idx_3 += 3;
                    idx_4 += 3;
                    idx_5 += 3;
                    idx_6 += 3;
                }

                idx = (int)(v3s.Length / 2f);
                if (v3s[idx].Rounded == 0)
                {
                    vertices[idx_1] = v3s[idx].O;
                    vertices[idx_2] = v3s[idx].TA;
                    vertices[idx_3] = v3s[idx].TB;
                    uv[idx_1] = new Vector2(0.5f, 0);
                    uv[idx_2] = new Vector2(0, 1);
                    uv[idx_3] = new Vector2(1, 1);
                    triangles[idx_4] = idx_1;
                    triangles[idx_5] = idx_2;
                    triangles[idx_6] = idx_3;
                }

            }

            // The quad for edge i runs from O_i to O_next. Its inner side starts at this vertex's
            // B and ends at the next vertex's A, unless a mitred corner supplies S instead.
            for (var i = 0; i < count; i++)
            {
                var v3 = v3s[i];
                var v3_next = v3s[NextIdx(i)];

                var pivot = v3.O;
                var pivot_next = v3_next.O;

                var pivot_next_anticlockwise = v3.B;
                var pivot_anticlockwise = v3_next.A;

                if (v3.Rounded == 0)
                {
                    pivot_next_anticlockwise = v3.S;
                }
                if (v3_next.Rounded == 0)
                {
                    pivot_anticlockwise = v3_next.S;
                }

                // At a twig end that is not rounded, the quads meet the cap instead: the edge
                // leaving the end starts at TB, and the edge arriving at it ends at TA.
                if (IsTwig)
                {
                    if (v3.Rounded == 0)
                    {
                        if (i == 0)
                        {
                            pivot_next_anticlockwise = v3.TB;
                        }
                        if (i == v3s.Length / 2)
                        {
                            pivot_next_anticlockwise = v3.TB;
                        }
                    }
                    if (v3_next.Rounded == 0)
                    {
                        if (NextIdx(i) == 0)
                        {
                            pivot_anticlockwise = v3_next.TA;
                        }
                        if (NextIdx(i) == v3s.Length / 2)
                        {
                            pivot_anticlockwise = v3_next.TA;
                        }
                    }
                }

                // Vertex order per quad is outer start, inner start, inner end, outer end.
                int idx_1 = i * 4 + 0;
                int idx_2 = i * 4 + 1;
                int idx_3 = i * 4 + 2;
                int idx_4 = i * 4 + 3;

                vertices[idx_1] = pivot;
                vertices[idx_2] = pivot_next_anticlockwise;
                vertices[idx_3] = pivot_anticlockwise;
                vertices[idx_4] = pivot_next;

                // U runs along the edge and V from outside (0) to inside (1), so the edge texture
                // stretches over each edge whatever its length.
                uv[idx_1] = new Vector2(0, 0);
                uv[idx_2] = new Vector2(0, 1);
                uv[idx_3] = new Vector2(1, 1);
                uv[idx_4] = new Vector2(1, 0);

                // The two triangles share the diagonal between the inner start and the outer end.
                triangles[i * 6 + 0] = idx_1;
                triangles[i * 6 + 1] = idx_2;
                triangles[i * 6 + 2] = idx_4;

                triangles[i * 6 + 3] = idx_3;
                triangles[i * 6 + 4] = idx_4;
                triangles[i * 6 + 5] = idx_2;
            }


            // Clearing before assigning keeps the old triangle list from referencing vertices past
            // the new array when the vertex count shrinks.
            mesh.Clear();
            mesh.vertices = vertices;
            mesh.uv = uv;
            mesh.triangles = triangles;

            mesh.name = "wood_edge";
            mf.sharedMesh = mesh;


            // Materials reload only on a skin change; an unknown skin throws
            // ArgumentOutOfRangeException.
            if (SkinDirty)
            {
                var matName2 = string.Empty;
                switch (currentSkin)
                {
                    case GizmoWoodSkin.WOOD:
                        {
                            matName2 = s_wood_edge;
                        }
                        break;
                    case GizmoWoodSkin.BATHROOM:
                        {
                            matName2 = s_bathroom_edge;
                        }
                        break;
                    case GizmoWoodSkin.GARBAGE:
                        {
                            matName2 = s_garbage_edge;
                        }
                        break;
                    case GizmoWoodSkin.KITCHEN:
                        {
                            matName2 = s_kitchen_edge;
                        }
                        break;
                    case GizmoWoodSkin.BEDROOM:
                        {
                            matName2 = s_bedroom_edge;
                        }
                        break;
                    case GizmoWoodSkin.BACKYARD:
                        {
                            matName2 = s_backyard_edge;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                var matEdge = AssetBundleManager.GetAssetByType<Material>("structuresprite", matName2, "GameDesign");
                var mr = transform.FindChild("Edge").GetComponent<MeshRenderer>();
                mr.sharedMaterial = matEdge;
            }
        }

        /// <summary>
        /// Fills the polygon through the vertex positions O, triangulated by Polygon2Ex; no UVs are
        /// assigned to this mesh.
        /// </summary>
        public void RenderFill()
        {
            var mf = Fill.GetComponent<MeshFilter>();
            var mesh = mf.sharedMesh;
            if (mesh == null)
            {
                mesh = new Mesh();
            }

            var polygon = new Polygon2Ex(v3s.Select(a => (Vector2)a.O).ToArray());
            var polyVer = polygon.Vertices;
            var vertices = polyVer.Select(v2 => (Vector3)v2).ToArray();
            var triangles = polygon.ToTrianglesVertice();

            mesh.Clear();
            mesh.vertices = vertices;
            mesh.triangles = triangles;

            mesh.name = "wood_fill";

            mf.sharedMesh = mesh;

            if (SkinDirty)
            {
                var matName2 = string.Empty;
                switch (currentSkin)
                {
                    case GizmoWoodSkin.WOOD:
                        {
                            matName2 = s_wood_fill;
                        }
                        break;
                    case GizmoWoodSkin.BATHROOM:
                        {
                            matName2 = s_bathroom_fill;
                        }
                        break;
                    case GizmoWoodSkin.GARBAGE:
                        {
                            matName2 = s_garbage_fill;
                        }
                        break;
                    case GizmoWoodSkin.KITCHEN:
                        {
                            matName2 = s_kitchen_fill;
                        }
                        break;
                    case GizmoWoodSkin.BEDROOM:
                        {
                            matName2 = s_bedroom_fill;
                        }
                        break;
                    case GizmoWoodSkin.BACKYARD:
                        {
                            matName2 = s_backyard_fill;
                        }
                        break;
                    // Unlike the other Render methods, an unknown skin falls back to the wood fill
                    // material instead of throwing.
                    default:
                        matName2 = s_wood_fill;
                        break;
                }
                var matFill = AssetBundleManager.GetAssetByType<Material>("structuresprite", matName2, "GameDesign");
                var mr = transform.FindChild("Fill").GetComponent<MeshRenderer>();
                mr.sharedMaterial = matFill;
            }
        }

        /// <summary>
        /// Meshes the stripe outline and maps its UVs through the Stripe_Controller child's local
        /// position, z rotation and average x/y scale. Moving, turning or scaling that child
        /// therefore pans, rotates or zooms the stripe texture without changing the shape.
        /// </summary>
        public void RenderStripe()
        {
            var mf = Stripe.GetComponent<MeshFilter>();
            var mesh = mf.sharedMesh;
            if (mesh == null)
            {
                mesh = new Mesh();
            }

            var vertices = this.polygon_stripe.VerticesV3;
            var triangles = this.polygon_stripe.ToTrianglesVertice();

            var offset = (Vector2)Stripe_Controller.transform.localPosition;
            var rotation = Stripe_Controller.transform.localRotation;
            var angle = -rotation.eulerAngles.z;
            var sS = Stripe_Controller.transform.localScale;
            // A zero average scale stays zero instead of being inverted, which collapses every UV
            // to the negated offset.
            var scale = (sS.x + Stripe_Controller.transform.localScale.y) / 2; if (scale == 0)
            {
                scale = 0;
            }
            else
            {
                scale = 1f / scale;
            }
            // Matrix4x4.TRS scales, then rotates, then translates, so uv = rotate(p * scale,
            // angle) - offset. For example, a controller at (1, 0) with no rotation and scale (2,
            // 2) gives scale 0.5, and vertex (4, 2) maps to (2, 1) - (1, 0) = (1, 1).
            var tm = Matrix4x4.TRS(-(Vector3)offset, Quaternion.Euler(0, 0, angle), new Vector3(scale, scale, 1));
            var uv = new Vector2[vertices.Length];
            for (int i = 0; i < uv.Length; i++)
            {
                var v = vertices[i];
                var vGo = tm.MultiplyPoint(v);
                uv[i] = new Vector2(vGo.x, vGo.y);
            }

            mesh.Clear();
            mesh.vertices = vertices;
            mesh.triangles = triangles;
            mesh.uv = uv;

            mesh.name = "wood_stripe";

            mf.sharedMesh = mesh;

            if (SkinDirty)
            {
                var matName2 = string.Empty;
                switch (currentSkin)
                {
                    case GizmoWoodSkin.WOOD:
                        {
                            matName2 = s_wood_stripe;
                        }
                        break;
                    case GizmoWoodSkin.BATHROOM:
                        {
                            matName2 = s_bathroom_stripe;
                        }
                        break;
                    case GizmoWoodSkin.GARBAGE:
                        {
                            matName2 = s_garbage_stripe;
                        }
                        break;
                    case GizmoWoodSkin.KITCHEN:
                        {
                            matName2 = s_kitchen_stripe;
                        }
                        break;
                    case GizmoWoodSkin.BEDROOM:
                        {
                            matName2 = s_bedroom_stripe;
                        }
                        break;
                    case GizmoWoodSkin.BACKYARD:
                        {
                            matName2 = s_backyard_stripe;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                var matStripe = AssetBundleManager.GetAssetByType<Material>("structuresprite", matName2, "GameDesign");
                var mr = transform.FindChild("Stripe").GetComponent<MeshRenderer>();
                mr.sharedMaterial = matStripe;
            }
        }

        /// <summary>
        /// Records the centre of the render bounds and, when a Rigidbody2D is present, its centre
        /// of mass and mass.
        /// </summary>
        public void GetCenter()
        {
            this.RenderBounds = this.GetRenderWorldBound_Wood();
            this.CenterWorld = RenderBounds.center;

            var rig = Physics.GetComponent<Rigidbody2D>();
            if (rig != null)
            {
                // Rigidbody2D.centerOfMass is in the body's local space, unlike CenterWorld.
                this.CenterOfGravity = rig.centerOfMass;
                this.TotalMass = rig.mass;
            }
        }

        /// <summary>
        /// 获取木标渲染出来的包围盒, 不包含边缘的轴
        /// </summary>
        /// <returns></returns>
        public Bounds GetRenderWorldBound_Wood()
        {
            // Includes inactive children and skips objects named fixed or roll, which are the axis
            // sprites.
            var renders = gameObject.GetComponentsInChildren<Renderer>(true);
            var result = new Bounds();
            var isFirst = true;
            foreach (var item in renders)
            {
                if (item.gameObject.name != "fixed" && item.gameObject.name != "roll")
                {
                    // The first renderer seeds the bounds so the default zero-centred box is not
                    // merged in. With no matching renderer, the result is an empty box at the
                    // world origin.
                    if (isFirst)
                    {
                        isFirst = false;
                        result = new Bounds(item.bounds.center, item.bounds.size);
                    }
                    result.Encapsulate(item.bounds);
                }
            }
            return result;
        }
        public void DestroyAllVertex()
        {
            // Destroys the first child on every pass. DestroyImmediate removes it at once, so
            // childCount falls; a deferred Destroy would leave the count unchanged and the loop
            // would not end. vcs is not touched here.
            while (VertexGroup.childCount > 0)
            {
                var childGo = VertexGroup.GetChild(0).gameObject;
                DestroyImmediate(childGo);
            }
        }

        /// <summary>
        /// Loads the vertex prefab and appends an instance as the last VertexGroup child. It does
        /// not update vcs: Apply assigns vcs itself, and other callers rely on SetupChildren.
        /// </summary>
        public GameObject InstantiateNewVertex()
        {
            var vertexPrefab = AssetBundleManager.GetAssetByType<GameObject>("structureprefab", VertexPrefabName, "GameDesign");
            var vertexGo = GameObject.Instantiate(vertexPrefab);
            vertexGo.name = VertexPrefabName;

            vertexGo.transform.SetParent(VertexGroup);
            // Callers in this class overwrite this position immediately afterwards.
            vertexGo.transform.localPosition = Vector3.one;
            vertexGo.transform.localRotation = Quaternion.identity;
            vertexGo.transform.localScale = Vector3.one;

            return vertexGo;
        }

        /// <summary>
        /// Same one-child-at-a-time rule as DestroyAllVertex; acs is not updated here.
        /// </summary>
        public void DestroyAllAxises()
        {
            while (AxisGroup.childCount > 0)
            {
                var childGo = AxisGroup.GetChild(0).gameObject;
                DestroyImmediate(childGo);
            }
        }

        /// <summary>
        /// Creates an axis pinned to this piece: the axis holds a kinematic Rigidbody2D and a
        /// HingeJoint2D connected to the piece's body, so the piece turns about the axis position.
        /// It then refreshes the config arrays and forces a rebase that includes the root
        /// transform, which moves the root to the last CenterWorld.
        /// </summary>
        public GameObject InstantiateNewAxis()
        {
            var axisPrefab = AssetBundleManager.GetAssetByType<GameObject>("structureprefab", AxisPrefabName, "GameDesign");
            var axisGo = GameObject.Instantiate(axisPrefab);
            axisGo.name = AxisPrefabName;

            axisGo.transform.SetParent(AxisGroup);
            axisGo.transform.localPosition = Vector3.zero;
            axisGo.transform.localRotation = Quaternion.identity;
            axisGo.transform.localScale = Vector3.one;

            var hingeJoint2d = axisGo.GetComponent<HingeJoint2D>();
            hingeJoint2d.enableCollision = false;
            // With autoConfigureConnectedAnchor, Unity computes the anchor on the piece from the
            // joint's current position.
            hingeJoint2d.connectedBody = this.Physics.GetComponent<Rigidbody2D>();
            hingeJoint2d.autoConfigureConnectedAnchor = true;
            hingeJoint2d.useMotor = false;
            hingeJoint2d.useLimits = false;

            var joint_rig = axisGo.GetComponent<Rigidbody2D>();
            joint_rig.isKinematic = true;

            axisGo.AddComponent<GizmoWood_Axis>();

            this.SetupChildren();
            this.DoStandardization = true;
            this.Standardization();

            return axisGo;
        }

        /// <summary>
        /// 转换成木段
        /// </summary>
        /// <param name="value"></param>
        public void ConvertToTwig(bool value)
        {
            // Turning a piece into a twig appends copies of the interior vertices in reverse, so
            // the ring doubles back along the same path. For example, vertices 0,1,2,3 gain copies
            // of 2 and 1, giving 0,1,2,3,2',1'; the ends are then index 0 and index 6/2 = 3.
            if (!IsTwig && value != false)
            {
                for (int i = vcs.Length - 2; i >= 1; i--)
                {
                    var vc = vcs[i];
                    var vertex = vc.Vertex;
                    var vertexGo = InstantiateNewVertex();
                    vertexGo.transform.localPosition = vertex.localPosition;
                }
                // RefreshSelf runs before IsTwig changes, so this refresh still builds with the
                // previous mode; the next refresh uses the new one.
                RefreshSelf();
                IsTwig = true;
            }
            else if (IsTwig && !value)
            {
                // Removing the twig destroys each vertex after the far end, undoing the copy step:
                // with 6 vertices, indices 4 and 5 go and 0–3 remain.
                for (int i = (int)(vcs.Length / 2f) + 1; i < vcs.Length; i++)
                {
                    var vc = vcs[i];
                    var vertex = vc.Vertex;
                    DestroyImmediate(vertex.gameObject);
                }
                RefreshSelf();
                IsTwig = false;
            }
        }

        /// <summary>
        /// Applies motor settings to every axis joint. Turning the motor off leaves the previous
        /// motor values on the joint, and maximumMotorForce goes into maxMotorTorque.
        /// </summary>
        public void SetHingeJoint2D(bool useMotor, float motorSpeed, float maximumMotorForce)
        {
            for (int i = 0; i < AxisGroup.childCount; i++)
            {
                var axis = AxisGroup.GetChild(i);
                var hj = axis.GetComponent<HingeJoint2D>();
                hj.useMotor = useMotor;
                if (useMotor)
                {
                    hj.motor = new JointMotor2D() { motorSpeed = motorSpeed, maxMotorTorque = maximumMotorForce};
                }
            }
        }
        /// <summary>
        /// Runs the same build as RefreshSelf at startup but skips the pending-JSON, serialization
        /// and SkinDirty reset steps, so skin assets load here and again on the first RefreshSelf.
        /// </summary>
        private void Start()
        {
            this.Standardization();
            this.SetupChildren();
            this.RefreshParam();
            this.RenderVertex();
            this.RenderEdge();
            this.RenderFill();
            this.RenderStripe();
            this.RenderAxis();
            this.GetCenter();
        }
        /// <summary>
        /// Serializes the current state into Json and logs it with the object name and instance id,
        /// once per trigger.
        /// </summary>
        public void TrySerialize()
        {
            if (DoTrySerialize)
            {
                DoTrySerialize = false;
                this.DoSerialize();
                var json2 = "Name/InstanceID: {0} / {1}, Json:\n{2}";
                Debug.LogFormat(json2, name, GetInstanceID(), Json);
            }
        }

        /// <summary>
        /// Holds the last string produced by DoSerialize or passed to Apply.
        /// </summary>
        private string Json;
        /// <summary>
        /// Skin that Apply assigns in place of the serialized one; without a SetOverrideSkin call
        /// it is the enum's zero value.
        /// </summary>
        private GizmoWoodSkin overrideSkin;

        /// <summary>
        /// Applies pending JSON once and clears the trigger; the return value is always null.
        /// </summary>
        public string TryApply()
        {
            if (!string.IsNullOrEmpty(DoTryApply))
            {
                this.Apply(this.DoTryApply);
                this.DoTryApply = string.Empty;
            }
            return null;
        }

        /// <summary>
        /// Captures the vertices (local position and corner type), axes, root local position,
        /// stripe controller transform, twig flag and motor settings into a SerializeStruct. It
        /// returns that as indented JSON and also keeps it in Json. The Serialize extension turns
        /// vectors into strings, and Apply reads them back with ParseSerialize.
        /// </summary>
        public string DoSerialize()
        {
            var serializeStruct = new SerializeStruct();
            serializeStruct.Skin = currentSkin;
            serializeStruct.Vertexes = new SerializeStruct.SerializeVertexStruct[vcs.Length];
            serializeStruct.Pos = transform.localPosition.Serialize();
            serializeStruct.Axises = new SerializeStruct.SerializeAxisStruct[acs.Length];
            serializeStruct.Stripe = new SerializeStruct.StripeTransform()
            {
                LocalPosition = Stripe_Controller.transform.localPosition.Serialize(),
                LocalRotation = Stripe_Controller.transform.localRotation.eulerAngles.Serialize(),
                LocalScale = Stripe_Controller.transform.localScale.Serialize(),
            };
            for (var i = 0; i < vcs.Length; i++)
            {
                var vc = vcs[i];
                var vertex = new SerializeStruct.SerializeVertexStruct();
                vertex.LocalPosition = vc.Vertex.localPosition.Serialize();
                vertex.VertexType = (int)vc.Round;
                serializeStruct.Vertexes[i] = vertex;
            }
            for (var i = 0; i < acs.Length; i++)
            {
                var ac = acs[i];
                var axis = new SerializeStruct.SerializeAxisStruct();
                axis.LocalPosition = ac.Axis.localPosition.Serialize();
                serializeStruct.Axises[i] = axis;
            }
            serializeStruct.IsTwig = IsTwig;

            serializeStruct.HJ = new SerializeStruct.HingeJointProperty()
            {
                UseMotor = false,
                Speed = 0,
                MaxForce = 0,
            };
            // Motor settings are taken only when there is exactly one axis; otherwise the defaults
            // above are written.
            if (AxisGroup.childCount == 1)
            {
                var hj = AxisGroup.GetChild(0).GetComponent<HingeJoint2D>();
                serializeStruct.HJ.UseMotor = hj.useMotor;
                serializeStruct.HJ.Speed = hj.motor.motorSpeed;
                serializeStruct.HJ.MaxForce = hj.motor.maxMotorTorque;
            }

            Json = JsonConvert.SerializeObject(serializeStruct, Formatting.Indented);
            return Json;
        }

        public void SetOverrideSkin(GizmoWoodSkin overrideSkin)
        {
            this.overrideSkin = overrideSkin;
        }

        /// <summary>
        /// Rebuilds the piece from JSON. Old vertices and axes are destroyed, new ones are created
        /// at the saved local positions, the root and stripe controller are restored, and a rebase
        /// that keeps the root position finishes the job. Vertexes, Axises, Stripe and HJ must be
        /// present, since a missing one deserializes to null and throws when used.
        /// </summary>
        public void Apply(string data)
        {
            Json = data;
            var result = JsonConvert.DeserializeObject<SerializeStruct>(Json);
            
            this.DestroyAllVertex();
            this.DestroyAllAxises();

            // The serialized Skin is not read; the override skin is used instead, and SkinDirty
            // forces every asset to reload.
            currentSkin = overrideSkin;
            SkinDirty = true; //强制刷新材质

            var vertexs = new List<VertexConfig>();
            for (int i = 0; i < result.Vertexes.Length; i++)
            {
                var vertexStruct = result.Vertexes[i];
                var vertexGo = InstantiateNewVertex();
                vertexGo.transform.localPosition = vertexStruct.LocalPosition.ParseSerialize();
                vertexs.Add(new VertexConfig()
                {
                    Vertex = vertexGo.transform,
                    Round = (VertexType)vertexStruct.VertexType
                });
            }
            // vcs is set directly so each vertex keeps its saved corner type; SetupChildren later
            // matches these entries by Transform and keeps them.
            this.vcs = vertexs.ToArray();
            // Each InstantiateNewAxis call also runs SetupChildren and a full rebase, which can
            // move the root; the saved root position is applied after this loop.
            for (int i = 0; i < result.Axises.Length; i++)
            {
                var axisStruct = result.Axises[i];
                var axisGo = InstantiateNewAxis();
                axisGo.transform.localPosition = axisStruct.LocalPosition.ParseSerialize();
            }

            transform.localPosition = result.Pos.ParseSerialize();
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;

            SetupChildren();

            Edge.transform.localPosition = Vector3.zero;
            Stripe_Controller.transform.localPosition = result.Stripe.LocalPosition.ParseSerialize();
            Stripe_Controller.transform.localRotation = Quaternion.Euler(result.Stripe.LocalRotation.ParseSerialize());
            Stripe_Controller.transform.localScale = result.Stripe.LocalScale.ParseSerialize();

            IsTwig = result.IsTwig;

            var hj = result.HJ;
            // Runs after the axes exist, because SetHingeJoint2D walks the AxisGroup children.
            this.SetHingeJoint2D(hj.UseMotor, hj.Speed, hj.MaxForce);

            // IsTwig is set above so the twig caps are part of this geometry pass.
            this.RefreshParam();

            // Bounds are read from the renderers as they currently stand; the meshes are rebuilt
            // only by a later render pass.
            this.GetCenter();

            // Forced rebase with the root kept in place. Children keep their positions, vertex
            // rotation and scale and axis z are reset, and the geometry and collider path are
            // rebuilt.
            this.DoStandardization = true;
            this.Standardization(true);
        }
        /// <summary>
        /// Shape of the JSON that DoSerialize writes and Apply reads. Vectors, and the stripe
        /// rotation as Euler angles, are strings produced by the Serialize extension.
        /// </summary>
        public class SerializeStruct
        {
            /// <summary>
            /// Written on save but not read by Apply, which uses the override skin.
            /// </summary>
            public GizmoWoodSkin Skin;
            public string Pos;
            public SerializeVertexStruct[] Vertexes;
            public SerializeAxisStruct[] Axises;
            public StripeTransform Stripe;
            public bool IsTwig;
            /// <summary>
            /// Motor settings of the single axis, or defaults when the piece has any other number
            /// of axes.
            /// </summary>
            public HingeJointProperty HJ;
            public class SerializeVertexStruct
            {
                public string LocalPosition;
                /// <summary>
                /// Integer value of VertexType, cast back to the enum on load.
                /// </summary>
                public int VertexType;
            }
            public class SerializeAxisStruct
            {
                public string LocalPosition;
            }
            public class StripeTransform
            {
                public string LocalPosition;
                public string LocalRotation;
                public string LocalScale;
            }
            public class HingeJointProperty
            {
                public bool UseMotor;
                public float Speed;
                public float MaxForce;
            }
        }
    }
}
