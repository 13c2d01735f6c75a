/*
 * Builds a 2D mask mesh along a Catmull-Rom spline that follows a Ferr2D path. On Start and on
 * every gizmo draw, the path's vertices are loaded into the spline and the spline is sampled into
 * a centre line and a parallel offset line. Build turns these into one dynamic mesh made of two
 * parts: a triangulated fill of the offset outline, and a colour-graded band running from the
 * centre line (C1) to the offset line (C2). The finished geometry is written into the MeshFilter's
 * mesh.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

using DG.Tweening;



using Dest.Math;

namespace sylalia
{
    public class CRSplineMask : MonoBehaviour
    {
        public List<Vector3> PointListCenter;
        public List<Vector3> PointListCenter2;
        public List<Vector3> PointListFill1;
        public List<Vector3> PointListFill2;
        Ferr2D_DynamicMesh dMesh;
        public Ferr2D_Path Path;

        public CatmullRomSpline3Ex CRS3;

        public MeshFilter Mesh;
        public MeshRenderer Renderer;
        /// <summary>
        /// Step in spline parameter t between samples. A value of 0.01 gives about 100 samples over
        /// t in [0,1).
        /// </summary>
        public float SampleLength = 0.01f;
        public float InnerThick = 0.5f;

        public Color C1 = new Color(1, 1, 1, 0);
        public Color C2 = new Color(1f, 1f, 1f, 1f);

        public string SortingLayerName;
        public bool GuideOn;

        void Start()
        {
            CalcAndShow();
        }

        /// <summary>
        /// Rebuilding on every gizmo redraw keeps the mesh following changes made in the editor
        /// view.
        /// </summary>
        void OnDrawGizmos()
        {
            CalcAndShow();
        }

        private void CalcAndShow()
        {
            SetCRSpline();
            RefreshPointListCenter();
            Build();
            if (!string.IsNullOrEmpty(SortingLayerName))
                Renderer.sortingLayerName = SortingLayerName;
        }

        private Ferr2D_DynamicMesh DMesh
        {
            get
            {
                if (dMesh == null) dMesh = new Ferr2D_DynamicMesh();
                return dMesh;
            }
        }
        public void SetCRSpline()
        {
            // A closed Ferr2D path becomes a closed Catmull-Rom curve, and an open path uses the
            // plain spline type.
            CRS3.UpdateData(Path.pathVerts.Select(v => (Vector3)v).ToList(), Path.closed ? SplineTypes.ClosedCR : SplineTypes.Spline);
        }
        public void RefreshPointListCenter()
        {
            if (PointListCenter == null)
                PointListCenter = new List<Vector3>();
            else
                PointListCenter = new List<Vector3>();

            if (PointListCenter2 == null)
                PointListCenter2 = new List<Vector3>();
            else
                PointListCenter2.Clear();

            float t = 0;
            while (t < 1)
            {
                PositionTangent pt = CRS3.EvalPositionTangent(t);
                PointListCenter.Add(pt.Position);
                // Crossing the tangent with (0,0,-1) gives its in-plane perpendicular. For
                // example, a tangent of (1,0,0) yields (0,1,0), so the offset lies to the left of
                // the direction of travel. The offset length is InnerThick times the tangent's
                // length as returned.
                Vector3 normal = Vector3.Cross(pt.Tangent, Vector3.back);
                PointListCenter2.Add(pt.Position + normal * InnerThick);
                t += SampleLength;
            }
        }
        public void Build()
        {
            List<Vector2> v2ps = PointListCenter2.Select(p => (Vector2)p).ToList();
            DMesh.Clear();
            int lastVertCount = DMesh.VertCount;
            // The triangulator takes v2ps by ref, so vertices are added from v2ps only after this
            // call. Its indices are zero-based into that list and are shifted by lastVertCount.
            List<int> indiceis = Ferr2D_Triangulator.GetIndicesInvertByScreen(ref v2ps, true, true);
            for (int i = 0; i < v2ps.Count; i++)
            {
                DMesh.AddVertex(v2ps[i].x, v2ps[i].y, 0f, 0, 0);
            }
            for (int i = 0; i < indiceis.Count; i += 3)
            {
                // A face that AddFace rejects is logged and skipped, and the remaining fill
                // triangles are still added.
                try
                {
                    DMesh.AddFace(indiceis[i] + lastVertCount, indiceis[i + 1] + lastVertCount, indiceis[i + 2] + lastVertCount);

                }
                catch
                {
                    Debug.LogFormat("CRSplineMask Build() Error.");
                }
            }
            int[] indeicesAll = DMesh.GetCurrentTriangleList(0);



            int lastP = 0;
            int lastPP = 0;
            int fstP = 0;
            int fstPP = 0;
            // Each sample adds a centre vertex coloured C1 and an offset vertex coloured C2. From
            // the second sample on, a quad joins the new pair to the previous one, so with the
            // default colours the band runs from transparent at the curve to opaque at the offset
            // line.
            for (int i = 0; i < PointListCenter.Count; i++)
            {
                Vector2 v2a = (Vector2)PointListCenter[i];
                Vector2 v2b = (Vector2)PointListCenter2[i];
                int pidx = DMesh.AddVertexWithColor(v2a, Vector3.zero, this.C1);
                int ppidx = DMesh.AddVertexWithColor(v2b, Vector3.zero, this.C2);
                if (i != 0)
                {
                    DMesh.AddFace(lastP, lastPP, ppidx, pidx);
                }
                else
                {
                    fstP = pidx;
                    fstPP = ppidx;
                }
                lastP = pidx;
                lastPP = ppidx;
            }
            // This closing quad joins the last pair back to the first, whether or not the path is
            // closed.
            DMesh.AddFace(lastP, lastPP, fstPP, fstP);
            int[] indeicesAll2 = DMesh.GetCurrentTriangleList(indeicesAll.Length);
            // The mesh already on the filter is reused, so repeated rebuilds refill one mesh
            // instead of creating new ones.
            Mesh recMesh = Mesh.sharedMesh;
            if (recMesh == null)
            {
                recMesh = new Mesh();
                recMesh.name = "crspline_black_mask";

            }
            Mesh.mesh = recMesh;
            recMesh.Optimize();
            DMesh.Build(ref recMesh);
        }
    }
}
