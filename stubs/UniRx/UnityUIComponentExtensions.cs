// Stands in for UniRx.UnityUIComponentExtensions: writes each value of an observable into a UI Text.
using System;
using UnityEngine.UI;

namespace UniRx
{
    public static class UnityUIComponentExtensions
    {
        public static IDisposable SubscribeToText(this IObservable<string> source, Text text)
        {
            return source.Subscribe(x => text.text = x);
        }
    }
}
