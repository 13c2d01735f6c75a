/*
 * DoRefresh takes the mesh of a child named Sliced, or this object's own mesh, copies its vertices
 * and triangles into a new mesh with uv taken from vertex x and y, and puts it on a Detail child
 * that later calls find and reuse.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    // Lays a detail texture (the wood grain) over the board a SlicedSprite built: a "Detail" child with the board's mesh,
    // its uv in world units so that the grain keeps its size whatever the board's size, drawn just above the board.
    public class MakeDetail : MonoBehaviour
    {
        public Texture2D DetailTexture;
        public Material DetailMaterial;
        public float DetailSize = 1f;

        public void DoRefresh()
        {
            Transform sliced = transform.Find("Sliced");
            // Without a Sliced child this object's own MeshFilter is used.
            MeshFilter boardFilter = sliced != null ? sliced.GetComponent<MeshFilter>() : GetComponent<MeshFilter>();
            // No board mesh means nothing is created or changed.
            if (boardFilter == null || boardFilter.sharedMesh == null)
            {
                return;
            }

            Transform detail = boardFilter.transform.Find("Detail");
            if (detail == null)
            {
                detail = new GameObject("Detail").transform;
                detail.SetParent(boardFilter.transform, false);
            }

            Vector3[] vertices = boardFilter.sharedMesh.vertices;
            var uv = new Vector2[vertices.Length];
            // Zero or negative sizes fall back to 1, which also avoids dividing by zero.
            float size = DetailSize > 0f ? DetailSize : 1f;
            for (int i = 0; i < vertices.Length; i++)
            {
                // Example: vertex x 3 with DetailSize 2 gives u 1.5; z plays no part.
                uv[i] = new Vector2(vertices[i].x / size, vertices[i].y / size);
            }
            var mesh = new Mesh();
            mesh.vertices = vertices;
            // Only positions, triangles and uv are set; normals, colors and other uv sets are not
            // copied.
            mesh.triangles = boardFilter.sharedMesh.triangles;
            mesh.uv = uv;

            MeshFilter filter = detail.GetComponent<MeshFilter>();
            if (filter == null)
            {
                filter = detail.gameObject.AddComponent<MeshFilter>();
            }
            filter.mesh = mesh;

            MeshRenderer detailRenderer = detail.GetComponent<MeshRenderer>();
            if (detailRenderer == null)
            {
                detailRenderer = detail.gameObject.AddComponent<MeshRenderer>();
            }
            MeshRenderer boardRenderer = boardFilter.GetComponent<MeshRenderer>();
            // Without DetailMaterial the renderer keeps whatever material it had.
            if (DetailMaterial != null)
            {
                detailRenderer.sharedMaterial = DetailMaterial;
            }
            // One above the board's order, or 1 when the board has no MeshRenderer.
            detailRenderer.sortingOrder = boardRenderer != null ? boardRenderer.sortingOrder + 1 : 1;
        }
    }
}
