/*
 * Draws a placement ring as a vertex-coloured mesh and flags it as blocked when another collider
 * overlaps it. The property setters rebuild three concentric point rings. Update stitches these
 * rings into a mesh that is opaque at the inner edge and transparent at the fade and outer edges.
 * FixedUpdate sets BeBlocked from a physics overlap test, and while it is set every vertex uses
 * BeBlockedColor instead of the radius-based colour.
 */
using System.Linq;
using Dest.Math.Ex;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;

namespace sylalia
{
    public class CreateCircleHint : MonoBehaviour
    {
        public bool BeBlocked = false;
        public const string dotween_id = "circle_length_hint";
        Circle2Ex circle_inner_fade;
        Circle2Ex circle_inner;
        Circle2Ex circle_outer;
        public Vector2[] circle_inner_fade_points;
        public Vector2[] circle_inner_points;
        public Vector2[] circle_outer_points;
        /// <summary>
        /// With the defaults (1.5, 0.02, 0.7), the ring edges sit at 1.49 and 1.51 and the fade
        /// ring at 0.79.
        /// </summary>
        private float radius = 1.5f;
        public float Radius
        {
            get { return radius; }
            set
            {
                radius = value;
                SetCircles();
            }
        }
        private float thickness = 0.02f;
        public float Thickness
        {
            get { return thickness; }
            set
            {
                thickness = value;
                SetCircles();
            }
        }
        private float fade_thickness = 0.7f;
        public float FadeThickness
        {
            get { return fade_thickness; }
            set
            {
                fade_thickness = value;
                SetCircles();
            }
        }
        private int segment = 50;
        public int Segment
        {
            get { return segment; }
            set
            {
                segment = value;
                SetCircles();
            }
        }

        public Color NormalColor = new Color32(134, 228, 255, 255);
        public Color BeBlockedColor = Color.red;

        /// <summary>
        /// Called only from the property setters. The fade radius is clamped at 0, so a fade wider
        /// than the radius collapses to the centre.
        /// </summary>
        private void SetCircles()
        {
            circle_inner = new Circle2Ex(Vector2.zero, radius - thickness / 2f);
            circle_outer = new Circle2Ex(Vector2.zero, radius + thickness / 2f);
            circle_inner_fade = new Circle2Ex(Vector2.zero, Mathf.Max(radius - thickness / 2f - fade_thickness, 0));
            SetPoints();
        }

        void SetPoints()
        {
            circle_inner_points = circle_inner.GetPoints(segment);
            circle_outer_points = circle_outer.GetPoints(segment);
            circle_inner_fade_points = circle_inner_fade.GetPoints(segment);
        }
        public float fade_rate = 1;
        Color GetColor()
        {
            Color c = GetColorWithAlphaZero();
            float alpha = GetAlpha();
            if (BeBlocked) return new Color(BeBlockedColor.r, BeBlockedColor.g, BeBlockedColor.b, alpha * fade_rate);
            return new Color(c.r, c.g, c.b, alpha * fade_rate);
        }
        /// <summary>
        /// Above radius 1 the colour is NormalColor. At or below 1 it blends from white toward
        /// NormalColor by the radius, so 0.5 gives the midpoint and 0 or less gives white.
        /// BeBlocked replaces either result with BeBlockedColor.
        /// </summary>
        Color GetColorWithAlphaZero()
        {
            Color c1 = NormalColor;
            Color c2 = new Color32(255, 255, 255, 255);
            Color c = c1;
            if (this.Radius > 1)
            {
                c = c1;
            }
            else
            {
                c = Color.Lerp(c2, c1, Radius / 1f);
            }
            if (BeBlocked) return new Color(BeBlockedColor.r, BeBlockedColor.g, BeBlockedColor.b, 0);

            return new Color(c.r, c.g, c.b, 0);
        }
        /// <summary>
        /// Alpha ramps from 0.5 at radius 0.3 to 1 at radius 4. At the default radius of 1.5, t =
        /// 1.2/3.7 ≈ 0.32, so alpha ≈ 0.66.
        /// </summary>
        float GetAlpha()
        {
            float alpha = 1;
            if (this.Radius > 4)
            {
                alpha = 1f;
            }
            else if (Radius > 0.3f)
            {
                alpha = Mathf.Lerp(0.5f, 1f, ((Radius - 0.3f) / 3.7f));
            }
            else
            {
                alpha = 0.5f;
            }
            return alpha;
        }

        public void RefreshMeshFilter()
        {
            if (segment == 0)
                return;
            MeshFilter mf = gameObject.GetComponent<MeshFilter>();
            Mesh mesh = mf.sharedMesh;
            if (mesh == null)
            {
                mesh = new Mesh();
            }
            // Each point gets three vertices and each segment gets four triangles (12 indices).
            // The loop expects every point array to have segment entries.
            var vs = new Vector3[segment * 3];
            Color[] colors = new Color[segment * 3];
            int[] tiangles = new int[segment * 12];
            for (int i = 0; i < circle_inner_points.Length; i++)
            {
                Vector3 inner = circle_inner_points[i];
                Vector3 outer = circle_outer_points[i];
                Vector3 inner_fade = circle_inner_fade_points[i];
                int idx1 = i * 3;
                int idx2 = idx1 + 1;
                int idx3 = idx1 + 2;
                // These are the next point's vertices, wrapped so the last segment joins the
                // first. With 50 segments, i = 49 gives idx4 = 0.
                int idx4 = (idx1 + 3) % (segment * 3);
                int idx5 = (idx1 + 4) % (segment * 3);
                int idx6 = (idx1 + 5) % (segment * 3);
                vs[idx1] = inner_fade;
                vs[idx2] = inner;
                vs[idx3] = outer;
                // Only the inner-ring vertices carry alpha, while the fade and outer rings are
                // transparent. As a result, the band fades inward across the fade width and
                // outward across the thin outer edge.
                colors[idx1] = GetColorWithAlphaZero();
                colors[idx2] = GetColor();
                colors[idx3] = GetColorWithAlphaZero();

                colors[idx4] = GetColorWithAlphaZero();
                colors[idx5] = GetColor();
                colors[idx6] = GetColorWithAlphaZero();
                tiangles[(i * 12) + 0] = idx4;
                tiangles[(i * 12) + 1] = idx5;
                tiangles[(i * 12) + 2] = idx1;

                tiangles[(i * 12) + 3] = idx2;
                tiangles[(i * 12) + 4] = idx1;
                tiangles[(i * 12) + 5] = idx5;

                tiangles[(i * 12) + 6] = idx5;
                tiangles[(i * 12) + 7] = idx6;
                tiangles[(i * 12) + 8] = idx2;

                tiangles[(i * 12) + 9] = idx3;
                tiangles[(i * 12) + 10] = idx2;
                tiangles[(i * 12) + 11] = idx6;
            }
            // Clearing first lets the new vertex array be assigned without stale triangle indices
            // pointing past it.
            mesh.Clear();
            mesh.vertices = vs;
            mesh.triangles = tiangles;
            mesh.colors = colors;
            mesh.name = dotween_id;
            mf.sharedMesh = mesh;
        }
        void Start()
        {
        }
        /// <summary>
        /// The mesh is rebuilt every frame, which is how BeBlocked changes made in FixedUpdate
        /// reach the vertex colours.
        /// </summary>
        void Update()
        {
            RefreshMeshFilter();
        }
        void FixedUpdate()
        {
            // The overlap test uses a fixed radius of 1, independent of Radius. Because the
            // direction is zero, the cast reports colliders overlapping the circle at its current
            // position.
            RaycastHit2D[] hits2d = Physics2D.CircleCastAll(this.transform.position, 1f, Vector2.zero);
            bool hit_hotarea = false;
            for (int i = 0; i < hits2d.Length; i++)
            {
                RaycastHit2D hit = hits2d[i];
                if (hit.collider != null)
                {
                    // Colliders on GameObjects with exactly these names, including spawned
                    // "(Clone)" instances, do not block. Any other collider does, and the first
                    // one found ends the search.
                    if (hit.collider.gameObject.name == "HotAreas_LeftSprite"
                    || hit.collider.gameObject.name == "HotAreas_RightSprite"
                    || hit.collider.gameObject.name == "ig_stone(Clone)"
                    || hit.collider.gameObject.name == "ig_star(Clone)"
                    || hit.collider.gameObject.name == "Reward_Diamond(Clone)"
                    || hit.collider.gameObject.name == "Reward_Heart(Clone)"
                    || hit.collider.gameObject.name == "Reward_Lives(Clone)"
                    || hit.collider.gameObject.name == "Reward_Ticket(Clone)"
                    || hit.collider.gameObject.name == "Reward_Tower(Clone)"
                    || hit.collider.gameObject.name == "gizmo_portal_core"
                    || hit.collider.gameObject.name == "GizmoBlackHole"
                    )
                        continue;
                    hit_hotarea = true;
                    break;
                }
            }
            // The flag is recomputed every physics step, so it clears as soon as no blocking
            // collider overlaps.
            this.BeBlocked = hit_hotarea;
        }
    }
}
