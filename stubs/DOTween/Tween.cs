// Stand-in for DOTween (Demigiant): a tween starts on the next frame or when played, and lands on its end value once its delay and
// duration have passed in game time (real time with SetUpdate(true)), running its callbacks in order.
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

    // When it starts it runs OnStart; once its delay and duration have passed it sets its end value, runs OnUpdate once, then
    // OnComplete. A callback attached after that runs at once.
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
        internal float endAt;

        internal float Now { get { return isIndependentUpdate ? Time.unscaledTime : Time.time; } }

        // A tween whose target object has been destroyed is killed quietly instead.
        internal void Begin(float at)
        {
            if (started || isKilled) return;
            started = true;
            if (target is UnityEngine.Object o && o == null) { isKilled = true; return; }
            Run(onStart);
            endAt = at + delay + duration;
            Started(at + delay);
        }

        internal virtual void Started(float at) { }

        // True once the tween has landed or been killed; one whose target object is destroyed meanwhile is killed quietly too.
        internal virtual bool Tick(float now)
        {
            if (target is UnityEngine.Object o && o == null) isKilled = true;
            if (!isKilled && !isComplete && now >= endAt) Finish();
            return isKilled || isComplete;
        }

        internal void RunToEnd()
        {
            Begin(Now);
            Finish();
        }

        void Finish()
        {
            if (isKilled || isComplete) return;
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

    // Its steps (tweens, callbacks, intervals) run one after another in the order they were added; landed at once, the rest run at once.
    public sealed class Sequence : Tween
    {
        internal readonly List<object> steps = new List<object>();
        int next;
        float at;

        internal override void Started(float at) { this.at = at; }

        internal override bool Tick(float now)
        {
            while (!isKilled && next < steps.Count)
            {
                object step = steps[next];
                if (step is float interval) { at += interval; next++; continue; }
                if (now < at) return false;
                if (step is TweenCallback c) Run(c);
                else
                {
                    var t = (Tween)step;
                    t.Begin(at);
                    if (!t.Tick(now)) return false;
                    at = t.endAt;
                }
                next++;
            }
            return base.Tick(now);
        }

        internal override void Land()
        {
            for (; next < steps.Count; next++)
            {
                if (steps[next] is Tween t) t.RunToEnd();
                else if (steps[next] is TweenCallback c) Run(c);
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
            if (t.owner == null) t.Begin(t.Now);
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
