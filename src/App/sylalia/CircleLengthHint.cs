/*
 * Draws a thin ring as a procedural vertex-coloured mesh whose colour and opacity depend on the
 * radius. Setting Radius, Thickness, FadeThickness or Segment recomputes three concentric point
 * rings. RefreshMeshFilter, run at Start and in every Update, stitches these rings into two bands
 * of quads in the MeshFilter's shared mesh. fade_rate scales the final alpha so a tween can fade
 * the ring out, and an optional timer spawns child copies that grow and fade.
 */
using System;
using System.Linq;
using Dest.Math.Ex;
using DG.Tweening;
using DG.Tweening.Core;
using UniRx;
using UnityEngine;

namespace sylalia
{
    public class CircleLengthHint : MonoBehaviour
    {
        public const string dotween_id = "circle_length_hint";
        Circle2Ex circle_inner_fade;
        Circle2Ex circle_inner;
        Circle2Ex circle_outer;
        public Vector2[] circle_inner_fade_points;
        public Vector2[] circle_inner_points;
        public Vector2[] circle_outer_points;
        /// <summary>
        /// With the defaults (8, 0.01, 0.05), the inner edge sits at 7.995, the outer edge at 8.005
        /// and the fade ring at 7.945.
        /// </summary>
        private float radius = 8f;
        public float Radius
        {
            get { return radius; }
            set
            {
                radius = value;
                SetCircles();
            }
        }
        private float thickness = 0.01f;
        public float Thickness
        {
            get { return thickness; }
            set
            {
                thickness = value;
                SetCircles();
            }
        }
        private float fade_thickness = 0.05f;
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

        /// <summary>
        /// Called only from the property setters, never from the field initialisers. The fade
        /// radius is clamped at 0, so a fade wider than the ring collapses to the centre instead of
        /// going negative.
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
        /// <summary>
        /// Multiplier on the final alpha. fx_copy_and_fade tweens a copy's value from 1 down to 0.
        /// </summary>
        public float fade_rate = 1;
        Color GetColor()
        {
            Color c = GetColorWithAlphaZero();
            float alpha = GetAlpha();
            return new Color(c.r, c.g, c.b, alpha * fade_rate);
        }
        /// <summary>
        /// The colour is picked by radius: c1 above 3, a blend from c2 to c1 between 2 and 3 (2.5
        /// gives the midpoint), a blend from c3 to c2 between 1 and 2, and c3 at 1 or below.
        /// </summary>
        Color GetColorWithAlphaZero()
        {
            Color c1 = new Color32(134, 228, 255, 255);
            Color c2 = new Color32(252, 255, 23, 255);
            Color c3 = new Color(1, 0.2f, 0.2f);
            Color c = c1;
            if (this.Radius > 3)
            {
                c = c1;
            }
            else if (Radius > 2)
            {
                c = Color.Lerp(c2, c1, (Radius - 2f) / 1f);
            }
            else if (Radius > 1)
            {
                c = Color.Lerp(c3, c2, (Radius - 1));
            }
            else
            {
                c = c3;
            }
            return new Color(c.r, c.g, c.b, 0);
        }
        /// <summary>
        /// Alpha rises linearly from 0.5 at radius 0.3 to 1 at radius 4. For example, radius 2.15
        /// gives t = 0.5 and an alpha of 0.75.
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
            // Each point gets three vertices (fade, inner, outer), and each segment gets four
            // triangles, which is 12 indices. The loop relies on every point array holding segment
            // entries.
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
                // These are the next point's three vertices. The modulo wraps the last segment
                // onto the first: with 50 segments, i = 49 gives idx1 = 147 and idx4 = 0.
                int idx4 = (idx1 + 3) % (segment * 3);
                int idx5 = (idx1 + 4) % (segment * 3);
                int idx6 = (idx1 + 5) % (segment * 3);
                vs[idx1] = inner_fade;
                vs[idx2] = inner;
                vs[idx3] = outer;
                // Every vertex receives the same colour here, so the band has no alpha change
                // across its width.
                colors[idx1] = GetColor();
                colors[idx2] = GetColor();
                colors[idx3] = GetColor();

                colors[idx4] = GetColor();
                colors[idx5] = GetColor();
                colors[idx6] = GetColor();
                // Each segment forms two quads of two triangles each: fade-to-inner (idx1, idx2
                // with idx4, idx5) and inner-to-outer (idx2, idx3 with idx5, idx6).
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
            // Clearing first lets a smaller vertex array be assigned without the old triangle
            // indices pointing past it.
            mesh.Clear();
            mesh.vertices = vs;
            mesh.triangles = tiangles;
            mesh.colors = colors;
            mesh.name = dotween_id;
            mf.sharedMesh = mesh;
        }
        void Start()
        {
            RefreshMeshFilter();
            // A copy is spawned every 0.4 seconds. AddTo ties the subscription to this component,
            // so it ends when the object is destroyed.
            if (can_auto_copy)
            {
                d_copy_and_fade = Observable.Interval(TimeSpan.FromSeconds(0.05f + 0.35f)).Subscribe(_ =>
                {
                    fx_copy_and_fade();
                }).AddTo(this);
            }
        }
        void Update()
        {
            RefreshMeshFilter();
        }
        public IDisposable d_copy_and_fade;
        private bool can_auto_copy = false;
        public void StopAutoCopy()
        {
            if (d_copy_and_fade != null)
                d_copy_and_fade.Dispose();
        }
        private void fx_copy_and_fade()
        {
            GameObject new_one = Instantiate(Resources.Load<GameObject>("CircleLengthHint_Clone"));
            var clh = new_one.GetComponent<CircleLengthHint>();
            // This is set before the copy's Start runs, so the copy does not start its own copy
            // timer.
            clh.can_auto_copy = false;
            clh.Radius = this.Radius;
            clh.Thickness = this.Thickness;
            clh.FadeThickness = this.FadeThickness;
            // Smaller rings get copies with half the segments, for example 50 becomes 25.
            if (this.Radius < 3)
            {
                clh.Segment = this.Segment / 2;
            }
            new_one.transform.SetParent(this.transform);
            new_one.transform.localPosition = Vector3.zero;
            new_one.transform.localScale = Vector3.one;
            // The copy grows to a local scale of 1.2 and is destroyed after 2 seconds. Its
            // fade_rate falls from 1 to 0 over the same 2 seconds, so it is fully transparent when
            // removed.
            new_one.transform.DOScale(1.2f, 2f).OnComplete(() =>
            {
                DestroyImmediate(new_one);
            });
            DOTween.To(x =>
            {
                clh.fade_rate = x;
            }, 1, 0, 2);
        }
    }
}
