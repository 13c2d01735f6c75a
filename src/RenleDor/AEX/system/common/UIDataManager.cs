using System;
using PogoTools;

namespace RenleDor.AEX
{
    /// <summary>
    /// Tells the screens that show a piece of the player's data when it has changed.
    /// </summary>
    public class UIDataManager : Singleton<UIDataManager>
    {
        // the player's physical (CP) count has changed
        public event Action PhysicalCountChanged;

        public void ChangedPhysical()
        {
            if (PhysicalCountChanged != null)
            {
                PhysicalCountChanged();
            }
        }
    }
}
