// Stands in for uFrame.MVVM.Bindings.UGUIExtensions: buttons, toggles, texts and input fields bound to commands, handlers and properties.
using System;
using uFrame.Kernel;
using UnityEngine.Events;
using UnityEngine.UI;

namespace uFrame.MVVM.Bindings
{
    public static class UGUIExtensions
    {
        // Each click sends a new command (its sender the signal's owner) through the signal.
        public static IDisposable BindButtonToCommand<T>(this ViewBase view, Button button, Signal<T> command)
        {
            return view.AddBinding(ViewExtensions.BindButtonToCommand(button, command));
        }

        public static IDisposable BindButtonToHandler(this ViewBase view, Button button, Action handler)
        {
            UnityAction click = () => handler();
            button.onClick.AddListener(click);
            return view.AddBinding(new ActionDisposable(() => button.onClick.RemoveListener(click)));
        }

        public static IDisposable BindToggleToHandler(this ViewBase view, Toggle toggle, Action<bool> handler)
        {
            UnityAction<bool> change = value => handler(value);
            toggle.onValueChanged.AddListener(change);
            return view.AddBinding(new ActionDisposable(() => toggle.onValueChanged.RemoveListener(change)));
        }

        public static IDisposable BindSliderToHandler(this ViewBase view, Slider slider, Action<float> handler)
        {
            UnityAction<float> change = value => handler(value);
            slider.onValueChanged.AddListener(change);
            return view.AddBinding(new ActionDisposable(() => slider.onValueChanged.RemoveListener(change)));
        }

        public static IDisposable BindTextToProperty<T>(this ViewBase view, Text text, P<T> property)
        {
            return view.BindProperty(property, value => text.text = value == null ? "" : value.ToString());
        }

        // Both ways: the field shows the property, and what is typed goes to the property.
        public static IDisposable BindInputFieldToProperty(this ViewBase view, InputField input, P<string> property)
        {
            UnityAction<string> typed = value => property.Value = value;
            input.onValueChanged.AddListener(typed);
            view.AddBinding(new ActionDisposable(() => input.onValueChanged.RemoveListener(typed)));
            return view.BindProperty(property, value => { if (input.text != (value ?? "")) input.text = value; });
        }
    }
}
