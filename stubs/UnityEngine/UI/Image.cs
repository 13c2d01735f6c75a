// Stands in for UnityEngine.UI.Image: a sprite shown on the UI, with its fill amount.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        float fill = 1f;

        public Sprite sprite { get; set; }
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }

        // Sizes the rectangle to the sprite's pixels.
        public void SetNativeSize()
        {
            if (sprite == null) return;
            UIRect.Of(this).sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }
}
