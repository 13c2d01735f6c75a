/*
 * Build derives the grid and texture lines from the fixed 12-pixel margin and hands them to
 * SlicedSprite.SetSlicedMesh. Unlike SlicedSprite, it does not divide by the transform's scale.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// Draws Sprite nine-sliced at Size (world units): the BorderPixels margins keep their size, the middle stretches.
    /// Build puts the mesh on this GameObject's MeshFilter / MeshRenderer.
    /// </summary>
    public class SlicedSprite2 : MonoBehaviour
    {
        private const float BorderPixels = 12f;
        private const float PixelsPerUnit = 100f;

        public Sprite Sprite;
        public Vector2 Size = new Vector2(1f, 1f);

        public void Build()
        {
            if (Sprite == null)
            {
                return;
            }

            float width = Size.x;
            float height = Size.y;
            // 12 pixels at 100 per unit is 0.12 units, and a Size.x of 0.2 caps marginX at 0.1.
            float margin = BorderPixels / PixelsPerUnit;
            float marginX = Mathf.Min(margin, width / 2f);
            float marginY = Mathf.Min(margin, height / 2f);
            float texW = Mathf.Max(Sprite.rect.width, 1f);
            float texH = Mathf.Max(Sprite.rect.height, 1f);
            // 12 pixels on a 64-pixel-wide rect gives u 0.1875. The cap at 0.5 keeps u at or below
            // 1 - u.
            float u = Mathf.Min(BorderPixels / texW, 0.5f);
            float v = Mathf.Min(BorderPixels / texH, 0.5f);

            float[] xs = { -width / 2f, -width / 2f + marginX, width / 2f - marginX, width / 2f };
            float[] ys = { -height / 2f, -height / 2f + marginY, height / 2f - marginY, height / 2f };
            float[] us = { 0f, u, 1f - u, 1f };
            float[] vs = { 0f, v, 1f - v, 1f };

            // Reuses the GameObject's own mesh components, adding whichever is missing.
            var filter = GetComponent<MeshFilter>() ?? gameObject.AddComponent<MeshFilter>();
            if (GetComponent<MeshRenderer>() == null)
            {
                gameObject.AddComponent<MeshRenderer>();
            }
            sylalia.SlicedSprite.SetSlicedMesh(filter, xs, ys, us, vs);
        }
    }
}
