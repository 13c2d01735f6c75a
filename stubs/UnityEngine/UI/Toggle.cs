// Stands in for UnityEngine.UI.Toggle and ToggleGroup: an on/off control that tells its listeners when it changes; in a group at most one is on.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        bool on = true;
        ToggleGroup inGroup;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        // A change tells the listeners; turning one on in a group turns the others off, and the last one on in a group
        // that does not allow all off stays on.
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                if (!value && inGroup != null && !inGroup.allowSwitchOff && !inGroup.AnyOnBut(this)) return;
                on = value;
                if (value && inGroup != null) inGroup.TurnOffAllBut(this);
                onValueChanged.Invoke(on);
            }
        }

        public ToggleGroup group
        {
            get { return inGroup; }
            set
            {
                if (inGroup == value) return;
                inGroup = value;
                if (inGroup != null && on) inGroup.TurnOffAllBut(this);
            }
        }
    }

    // Its toggles are the active ones whose group it is.
    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff { get; set; }

        Toggle[] Toggles() { return System.Array.FindAll(FindObjectsOfType<Toggle>(), t => t.group == this); }

        internal bool AnyOnBut(Toggle toggle)
        {
            foreach (var t in Toggles()) if (t != toggle && t.isOn) return true;
            return false;
        }

        internal void TurnOffAllBut(Toggle toggle)
        {
            foreach (var t in Toggles())
                if (t != toggle && t.isOn)
                {
                    bool keep = allowSwitchOff;
                    allowSwitchOff = true;
                    t.isOn = false;
                    allowSwitchOff = keep;
                }
        }
    }
}
