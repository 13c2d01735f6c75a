/*
 * Builds a polygonal zone from child transforms named "_Vertex", whose positions, in child order,
 * form the outline. InitDisplayInGame turns that outline into a rendered mesh, hands a slightly
 * widened polygon to a LimitedArea, and adds a trigger PolygonCollider2D of the same shape.
 * OnDrawGizmos draws the outline in the editor. GetPointList refreshes PointListCache, which both
 * methods read.
 */
using Dest.Math.Ex;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

namespace RenleDor.AEX
{
    public partial class ProhibitedZoneView
    {
        public Material mat;
        /// <summary>
        /// Rebuilt by every GetPointList call; holds the world positions of the vertex children.
        /// </summary>
        public List<Vector3> PointListCache;

        public void InitDisplayInGame()
        {
            GetPointList();
            // Drops z, so the mesh and collider use only the x and y of the world positions.
            var vertices2d = PointListCache.Select(p => new Vector2(p.x, p.y)).ToList();

            var pf = gameObject.AddComponent<PlaneFromPoly>();
            pf.mat = mat;
            pf.BuildMesh(vertices2d);


            // GetComponentInChildren also searches this object itself; if no LimitedArea is found,
            // the Build call throws.
            var limitedAreaChild = gameObject.GetComponentInChildren<global::AEX.LimitedArea>();
            var p2f = new Polygon2Ex(vertices2d.ToArray());
            // The outline is grown by 0.03 units before LimitedArea builds from it.
            var p2f_ext = p2f.ToBorderExtendingPolygon(0.03f);

            limitedAreaChild.Build(p2f_ext, false, true);


            var collider = gameObject.AddComponent<PolygonCollider2D>();
            // Creates one path sized to the vertex count, then fills it with the 2D outline.
            collider.CreatePrimitive(vertices2d.Count);
            collider.SetPath(0, vertices2d.ToArray());
            collider.isTrigger = true;
        }

        private void OnDrawGizmos()
        {
            GetPointList();
            Gizmos.color = Color.yellow;
            for (var i = 0; i < PointListCache.Count; i++)
            {
                var cur = PointListCache[i];
                // The modulo wraps the last vertex back to the first and closes the loop; with 3
                // points, i = 2 links to index 0.
                var next = PointListCache[(i + 1) % PointListCache.Count];
                Gizmos.DrawLine(cur, next);
            }
        }

        private List<Vector3> GetPointList()
        {
            var list = new List<Vector3>();
            for (var i = 0; i < transform.childCount; i++)
            {
                if (transform.GetChild(i).gameObject.name == "_Vertex")
                {
                    list.Add(transform.GetChild(i).position);
                }
            }
            // Assigns the new list to the cache and returns it in one expression.
            return PointListCache = list;
        }
    }
}
