/*
 * Scene-view test for polygon cutting: on every gizmo pass, the world positions of the children of
 * polygon0 and polygon1 become two vertex lists (x and y only), drawn red and blue, then handed to
 * ArbitraryPolygonCut.Cut, and each returned polygon is drawn green.
 */
using System.Collections.Generic;
using UnityEngine;

namespace sylalia
{
    public class ArbitraryCutTest : MonoBehaviour
    {
        public Transform polygon0;
        public Transform polygon1;

        public List<VertexBase> l0;
        public List<VertexBase> l1;

        public Texture2D fill;

        void OnDrawGizmos()
        {
            // Rebuilt from the child transforms on each pass, so values set on l0 or l1 in the
            // Inspector are overwritten.
            l0 = new List<VertexBase>();
            for (int i = 0; i < polygon0.childCount; i++)
            {
                Vector3 height = polygon0.GetChild(i).position;
                l0.Add(new Vertex(height.x, height.y));
            }

            l1 = new List<VertexBase>();
            for (int i = 0; i < polygon1.childCount; i++)
            {
                Vector3 height = polygon1.GetChild(i).position;
                l1.Add(new Vertex(height.x, height.y));
            }


            DrawGizmoPolygon(l0, Color.red);
            DrawGizmoPolygon(l1, Color.blue);

            List<List<VertexBase>> cutResult = ArbitraryPolygonCut.Cut(l0, l1);

            for (int i = 0; i < cutResult.Count; i++)
            {
                DrawGizmoPolygon(cutResult[i], Color.green);
            }
        }

        /// <summary>
        /// Draws edges between consecutive vertices plus, on the first step only, the closing edge
        /// from first to last; for A, B, C it draws A-B and A-C at i = 0, then B-C. Fewer than two
        /// vertices draw nothing.
        /// </summary>
        void DrawGizmoPolygon(List<VertexBase> polygon, Color color)
        {
            Gizmos.color = color;
            for (int i = 0; i < polygon.Count - 1; i++)
            {
                Vector3 vectorTail = (Vector3)polygon[i].ToPoint();
                Vector3 vectorUp = (Vector3)polygon[i + 1].ToPoint();
                Gizmos.DrawLine(vectorTail, vectorUp);

                if (i == 0)
                {
                    Vector3 vectorHead = (Vector3)polygon[polygon.Count - 1].ToPoint();
                    Gizmos.DrawLine(vectorTail, vectorHead);
                }
            }
        }
    }
}
