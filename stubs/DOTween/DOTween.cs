// Stand-in for DOTween (Demigiant): the static entry points, and the hidden component that starts and moves on the tweens each frame.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> waiting = new List<Tween>();
        static DOTweenComponent runner;

        public static TweenerCore<T, T, NoOptions> To<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration)
        {
            return Make(new TweenerCore<T, T, NoOptions>(), null, duration, () => setter(endValue));
        }

        public static Tweener To(TweenCallback<float> setter, float startValue, float endValue, float duration)
        {
            return Make(new Tweener(), null, duration, () => setter(endValue));
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return Make(new Tweener(), null, duration, () => { Color c = getter(); c.a = endValue; setter(c); });
        }

        public static Sequence Sequence() { return Make(new Sequence(), null, 0f, null); }

        // Kills the tweens not yet landed whose id or target is that; with complete, they run to their end first.
        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (Tween t in waiting.ToArray())
            {
                if (t.isComplete || t.isKilled || t.owner != null) continue;
                if (!Equals(t.id, targetOrId) && !ReferenceEquals(t.target, targetOrId)) continue;
                t.Kill(complete);
                count++;
            }
            return count;
        }

        internal static T Make<T>(T tween, object target, float duration, System.Action apply) where T : Tween
        {
            tween.target = target;
            tween.duration = duration;
            tween.apply = apply;
            if (runner == null)
            {
                waiting.Clear();
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
            waiting.Add(tween);
            return tween;
        }

        // Starts every tween made before this frame's turn that is not part of a sequence, and lands those whose time has come;
        // a tween stays listed until it has landed or been killed.
        internal static void StartWaiting()
        {
            foreach (Tween t in waiting.ToArray())
            {
                if (t.owner != null) { waiting.Remove(t); continue; }
                t.Begin(t.Now);
                if (t.Tick(t.Now)) waiting.Remove(t);
            }
        }
    }

    internal sealed class DOTweenComponent : MonoBehaviour
    {
        void Update() { DOTween.StartWaiting(); }
    }

    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            return DOTween.Make(new Tweener(), null, duration, () => onVirtualUpdate(to));
        }
    }
}
