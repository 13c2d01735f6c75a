/*
 * RefreshHolderSprite must run before DoSlice, which returns without drawing while HolderSprite is
 * null. DoSlice turns the sprite's scaled size and the pixel margins into four grid lines per axis
 * and maps them to texture coordinates. It then divides the lines by the scale and hands them to
 * SetSlicedMesh on the cached child filter. SlicedSprite2 reuses SetSlicedMesh.
 */
using UnityEngine;

namespace sylalia
{
    // Draws the GameObject's sprite nine-sliced: the Border margins keep their size while the middle stretches
    // to the sprite's scaled size. The mesh goes on a child "Sliced" drawn with BoardMaterial.
    public class SlicedSprite : MonoBehaviour
    {
        public const float DefaultPixelsPerUnit = 100f;

        public Border Border = new Border();
        public Material BoardMaterial;
        public Sprite HolderSprite;
        /// <summary>
        /// World units per Border pixel: 0.01 by default, so a 40-pixel margin is 0.4 units.
        /// </summary>
        public float PixelRatio = 1f / DefaultPixelsPerUnit;

        /// <summary>
        /// Filled by SlicedFilter on first use and reused afterwards.
        /// </summary>
        private MeshFilter slicedFilter;

        // World units per sprite pixel.
        public void InitPixelRatio()
        {
            PixelRatio = 1f / DefaultPixelsPerUnit;
        }

        public void RefreshHolderSprite()
        {
            var sr = GetComponent<SpriteRenderer>();
            HolderSprite = sr != null ? sr.sprite : null;
        }

        public void DoSlice()
        {
            if (HolderSprite == null) return;
            var size = HolderSprite.bounds.size;
            var scale = transform.localScale;
            // A sprite 2 by 1 units at scale (3, 1) gives a width of 6 and a height of 1.
            float width = size.x * scale.x;
            float height = size.y * scale.y;

            // Each margin is capped at half the size, so opposite grid lines meet at the centre at
            // most. A Left of 40 pixels is 0.4 units, but with a width of 0.6 it becomes 0.3.
            float left = Mathf.Min(Border.Left * PixelRatio, width / 2f);
            float right = Mathf.Min(Border.Right * PixelRatio, width / 2f);
            float bottom = Mathf.Min(Border.Bottom * PixelRatio, height / 2f);
            float top = Mathf.Min(Border.Top * PixelRatio, height / 2f);

            float[] xs = { -width / 2f, -width / 2f + left, width / 2f - right, width / 2f };
            float[] ys = { -height / 2f, -height / 2f + bottom, height / 2f - top, height / 2f };
            float texW = Mathf.Max(HolderSprite.rect.width, 1f);
            float texH = Mathf.Max(HolderSprite.rect.height, 1f);
            // Texture coordinates come from the pixel margins over the sprite rect, so a Left of
            // 20 on a 100-pixel-wide rect gives u 0.2.
            float[] us = { 0f, Border.Left / texW, 1f - Border.Right / texW, 1f };
            float[] vs = { 0f, Border.Bottom / texH, 1f - Border.Top / texH, 1f };

            // the child undoes the parent's scale so the margins stay their size
            for (int i = 0; i < 4; i++)
            {
                // With a width of 6 at scale 3, xs[0] becomes -1 and a 0.4 margin becomes 0.4/3.
                // The parent's scale brings these back to -3 and 0.4.
                xs[i] /= NonZero(scale.x);
                ys[i] /= NonZero(scale.y);
            }
            var filter = SlicedFilter();
            SetSlicedMesh(filter, xs, ys, us, vs);
            var renderer = filter.GetComponent<MeshRenderer>();
            // Without BoardMaterial the renderer keeps whatever material it has.
            if (BoardMaterial != null) renderer.sharedMaterial = BoardMaterial;
        }

        // The nine quads between the grid lines xs by ys (their texture coordinates us by vs), made the filter's mesh.
        public static void SetSlicedMesh(MeshFilter filter, float[] xs, float[] ys, float[] us, float[] vs)
        {
            // Vertex row*4+col lies at (xs[col], ys[row]) with uv (us[col], vs[row]).
            var vertices = new Vector3[16];
            var uv = new Vector2[16];
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    vertices[row * 4 + col] = new Vector3(xs[col], ys[row], 0f);
                    uv[row * 4 + col] = new Vector2(us[col], vs[row]);
                }
            }
            // Nine quads of two triangles with three indices each make 54 entries.
            var triangles = new int[9 * 6];
            int t = 0;
            for (int row = 0; row < 3; row++)
            {
                for (int col = 0; col < 3; col++)
                {
                    int i = row * 4 + col;
                    // The quad at row 0, col 0 uses vertices 0, 4, 5 and 0, 5, 1, and both
                    // triangles are wound the same way.
                    triangles[t++] = i;
                    triangles[t++] = i + 4;
                    triangles[t++] = i + 5;
                    triangles[t++] = i;
                    triangles[t++] = i + 5;
                    triangles[t++] = i + 1;
                }
            }

            var mesh = filter.sharedMesh ?? new Mesh();
            // Cleared before the new arrays are set, so the old triangle indices never refer past
            // them.
            mesh.Clear();
            mesh.vertices = vertices;
            mesh.uv = uv;
            mesh.triangles = triangles;
            filter.sharedMesh = mesh;
        }

        private static float NonZero(float f)
        {
            // A scale within 1e-6 of zero counts as 1, so the division stays finite.
            return Mathf.Abs(f) < 1e-6f ? 1f : f;
        }

        private MeshFilter SlicedFilter()
        {
            if (slicedFilter != null) return slicedFilter;
            var child = transform.FindChild("Sliced");
            GameObject go;
            if (child == null)
            {
                // A new child sits at the identity local transform, so it follows the parent
                // exactly.
                go = new GameObject("Sliced");
                go.transform.SetParent(transform);
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
            }
            else
            {
                go = child.gameObject;
            }
            slicedFilter = go.GetComponent<MeshFilter>() ?? go.AddComponent<MeshFilter>();
            if (go.GetComponent<MeshRenderer>() == null) go.AddComponent<MeshRenderer>();
            return slicedFilter;
        }
    }
}
