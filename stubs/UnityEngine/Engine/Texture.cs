// Stands in for UnityEngine.Texture, Texture2D, RenderTexture and Sprite: image assets without pixels.
namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class RenderTexture : Texture { }

    public sealed class Sprite : Object
    {
        // The area of the texture in pixels.
        public Rect rect { get; internal set; }

        // In world units at 100 pixels a unit, around the centre.
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0f)); } }
    }
}
