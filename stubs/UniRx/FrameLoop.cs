// Not a UniRx type: runs UniRx's main-thread work (timers, frame counts, AddTo watches) inside UnityEngine.PlayerLoop.Frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    internal static class FrameLoop
    {
        internal enum Clock { Scaled, Unscaled, Frames }

        // One timed job: due after `due` seconds (or frames), then every `period` if periodic.
        internal sealed class Work : ICancelable
        {
            internal Clock clock;
            internal double due, period, elapsed;
            internal int startFrame;
            internal Action action;

            public bool IsDisposed { get { return action == null; } }
            public void Dispose() { action = null; }
        }

        static List<Work> items = new List<Work>();
        static readonly List<KeyValuePair<GameObject, IDisposable>> watches = new List<KeyValuePair<GameObject, IDisposable>>();
        static readonly Action onFrame = OnFrame;
        static GameObject marker;
        static int lastFrame;

        // Hooks PlayerLoop.Frame for the current world. PlayerLoop.Reset destroys every GameObject and clears
        // the Frame handlers, so a destroyed marker (or a frame count that went back) means a fresh world:
        // what was pending belongs to the old one and is dropped.
        static void Ensure()
        {
            if (marker == null || Time.frameCount < lastFrame)
            {
                items = new List<Work>();
                watches.Clear();
                marker = new GameObject("MainThreadDispatcher");
                UnityEngine.Object.DontDestroyOnLoad(marker);
            }
            lastFrame = Time.frameCount;
            PlayerLoop.Frame -= onFrame;
            PlayerLoop.Frame += onFrame;
        }

        // Seconds clocks start counting on the frame after this one; a frame count is due after `due` Steps.
        internal static Work Schedule(Clock clock, double due, double period, Action action)
        {
            if (action == null) throw new ArgumentNullException("action");
            Ensure();
            if (clock == Clock.Frames)
            {
                due = Math.Max(1, due);
                if (period > 0) period = Math.Max(1, period);
            }
            var w = new Work { clock = clock, due = Math.Max(0, due), period = period, startFrame = Time.frameCount, action = action };
            items.Add(w);
            return w;
        }

        // Disposes `disposable` once `gameObject` is destroyed (at once if it already is).
        internal static void DisposeWith(GameObject gameObject, IDisposable disposable)
        {
            if (gameObject == null)
            {
                disposable.Dispose();
                return;
            }
            Ensure();
            watches.Add(new KeyValuePair<GameObject, IDisposable>(gameObject, disposable));
        }

        static void OnFrame()
        {
            lastFrame = Time.frameCount;
            RunWatches();
            var running = items;
            items = new List<Work>();
            var kept = new List<Work>(running.Count);
            foreach (var w in running)
            {
                if (w.IsDisposed) continue;
                if (Due(w))
                {
                    Run(w);
                    if (w.period <= 0 || w.IsDisposed) continue;
                    if (w.clock == Clock.Frames) w.startFrame = Time.frameCount;
                    else
                    {
                        w.elapsed = Math.Max(0, w.elapsed - w.due);
                        if (w.elapsed >= w.period) w.elapsed = 0;
                    }
                    w.due = w.period;
                }
                kept.Add(w);
            }
            kept.AddRange(items);
            items = kept;
        }

        static bool Due(Work w)
        {
            if (w.clock == Clock.Frames) return Time.frameCount - w.startFrame >= w.due;
            if (Time.frameCount <= w.startFrame) return false;
            w.elapsed += w.clock == Clock.Scaled ? Time.deltaTime : Time.unscaledDeltaTime;
            return w.elapsed >= w.due;
        }

        static void Run(Work w)
        {
            var action = w.action;
            if (w.period <= 0) w.Dispose();
            try { action(); }
            catch (Exception e)
            {
                w.Dispose();
                Debug.LogException(e);
            }
        }

        static void RunWatches()
        {
            for (int i = 0; i < watches.Count; i++)
            {
                var watch = watches[i];
                if (watch.Key == null)
                {
                    watches.RemoveAt(i--);
                    try { watch.Value.Dispose(); }
                    catch (Exception e) { Debug.LogException(e); }
                }
                else if (watch.Value is ICancelable c && c.IsDisposed) watches.RemoveAt(i--);
            }
        }
    }
}
