// Stands in for UnityEngine.UI.Selectable and SpriteState: a UI control's interactable flag and the sprites for its states.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct SpriteState
    {
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Selectable : UIBehaviour
    {
        Graphic target;
        bool targetLooked;

        public bool interactable { get; set; } = true;
        public SpriteState spriteState { get; set; }

        // The graphic the states show on: an Image on the same GameObject unless set (a placeholder's blank one).
        public Graphic targetGraphic
        {
            get
            {
                if (!targetLooked && target == null && gameObject != null) { target = GetComponent<Graphic>() ?? (go.placeholder ? GetComponent<Image>() : null); targetLooked = true; }
                return target;
            }
            set { target = value; targetLooked = true; }
        }
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
    }
}
