// Stands in for UnityEngine.UI.Graphic and MaskableGraphic: the colour and material of a UI element on a RectTransform; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        // What a graphic without a material of its own draws with, shared by all.
        static Material defaultMaterial;

        Material own;

        public Color color { get; set; } = Color.white;

        // Its own material, or the shared default one; never null.
        public Material material
        {
            get
            {
                if (own != null) return own;
                return defaultMaterial ?? (defaultMaterial = new Material { name = "Default UI Material" });
            }
            set { own = value; }
        }
        public Material materialForRendering { get { return material; } }
    }

    public abstract class MaskableGraphic : Graphic { }

    // The RectTransform a UI component sits on, put in place of the plain Transform when missing.
    internal static class UIRect
    {
        internal static RectTransform Of(Component c)
        {
            if (c.gameObject == null) return null;
            return c.transform as RectTransform ?? c.gameObject.AddComponent<RectTransform>();
        }
    }
}
