// Stand-in for DOTween (Demigiant): a tween lands on its end value when it starts, on the next frame or when played, and runs its callbacks in order.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum Ease { InSine, OutSine, InOutSine, OutQuad, InCubic, OutCubic, InQuart, OutQuint, OutExpo, InOutExpo, OutElastic, OutBack, InOutBack }
    public enum LoopType { }
    public enum PathType { CatmullRom }
    public enum PathMode { Full3D, Sidescroller2D }

    // A tween takes no time: when it starts it runs OnStart, sets its end value, runs OnUpdate once, then OnComplete.
    // A callback attached after that runs at once.
    public abstract class Tween
    {
        public object id;
        public object target;
        public float duration;
        public float delay;
        public Ease ease;
        public bool isIndependentUpdate;
        public bool isComplete;
        public bool isKilled;

        internal bool started;
        internal Sequence owner;
        internal Action apply;
        internal TweenCallback onStart, onUpdate, onComplete;

        // A tween whose target object has been destroyed is killed quietly instead.
        internal void RunToEnd()
        {
            if (started || isKilled) return;
            started = true;
            if (target is UnityEngine.Object o && o == null) { isKilled = true; return; }
            Run(onStart);
            Land();
            Run(onUpdate);
            isComplete = true;
            Run(onComplete);
        }

        internal virtual void Land() { Run(apply); }

        // Errors are logged, not thrown into the caller, as the tween engine does.
        internal static void Run(Action action)
        {
            if (action == null) return;
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void Run(TweenCallback action)
        {
            if (action != null) Run(new Action(action));
        }
    }

    public class Tweener : Tween { }

    // Its steps (tweens, callbacks, intervals) run in the order they were added when the sequence starts.
    public sealed class Sequence : Tween
    {
        internal readonly List<object> steps = new List<object>();

        internal override void Land()
        {
            foreach (object step in steps)
            {
                if (step is Tween t) t.RunToEnd();
                else if (step is TweenCallback c) Run(c);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t.started) Tween.Run(action); else t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t.isComplete) Tween.Run(action); else t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t.isComplete) Tween.Run(action); else t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (t == null) return s;
            t.owner = s;
            s.steps.Add(t);
            s.duration += t.delay + t.duration;
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (callback != null) s.steps.Add(callback);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.steps.Add(interval);
            s.duration += interval;
            return s;
        }
    }

    public static class TweenExtensions
    {
        // The game kills a tween it may not have made yet: a null one is let be.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.isKilled) return;
            if (complete) t.RunToEnd();
            t.isKilled = true;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t.owner == null) t.RunToEnd();
            return t;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct { }
}

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions { }
}
