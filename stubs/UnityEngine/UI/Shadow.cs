// Stands in for UnityEngine.UI.Shadow and GraphicRaycaster: components switched on and off; they do nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Shadow : UIBehaviour { }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : UIBehaviour { }
}
