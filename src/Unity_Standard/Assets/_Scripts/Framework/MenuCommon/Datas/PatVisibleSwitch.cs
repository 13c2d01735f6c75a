using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// Marks a map decoration that is hidden while the map is fixed (see AnimaVisibleSwitchAndPatVisibleSwitch).
    /// </summary>
    public class PatVisibleSwitch : MonoBehaviour
    {
    }
}
