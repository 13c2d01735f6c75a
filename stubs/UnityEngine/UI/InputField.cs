// Stands in for UnityEngine.UI.InputField: text typed by nobody; setting it tells the change listeners.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }

        string value = "";

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();

        public string text
        {
            get { return value; }
            set
            {
                string v = value ?? "";
                if (v == this.value) return;
                this.value = v;
                onValueChanged.Invoke(v);
            }
        }

        /// <summary>
        /// Does nothing here; Unity focuses the field and opens any touch keyboard.
        /// </summary>
        public void ActivateInputField() { }
    }
}
