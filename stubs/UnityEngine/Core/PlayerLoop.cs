// Not a Unity type: the one place that steps the stand-in world, frame by frame, for the host and the tests.
using System;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        const float FrameTime = 1f / 60f;
        static bool stepping;

        // Raised once per Step after Update and coroutines, before LateUpdate.
        public static event Action Frame;

        public static void Step() { Step(FrameTime); }

        public static void Step(float deltaTime)
        {
            if (stepping) throw new InvalidOperationException("PlayerLoop.Step called from inside a frame");
            stepping = true;
            try
            {
                Time.Advance(deltaTime);
                World.RunStarts();
                RunFixedSteps();
                World.RunMessage(m => m.Update);
                Coroutines.RunUpdate();
                RaiseFrame();
                World.RunMessage(m => m.LateUpdate);
                Coroutines.RunEndOfFrame();
                World.RunDestroys();
            }
            finally { stepping = false; }
            if (Application.isQuitting) Application.NotifyQuit();
        }

        // Steps 1/60 s frames until that many seconds (unscaled) have run or Application.Quit was called.
        public static void Run(float seconds)
        {
            double end = Time.UnscaledNow + seconds;
            while (!Application.isQuitting && Time.UnscaledNow + FrameTime * 0.5 < end) Step();
            if (Application.isQuitting) Application.NotifyQuit();
        }

        // A fresh world: destroys every GameObject, clears coroutines, Frame handlers, Time, input, scenes, loaded assets and the quit flag.
        public static void Reset()
        {
            stepping = false;
            World.Reset();
            Coroutines.Reset();
            Frame = null;
            Time.Reset();
            Input.Reset();
            SceneManagement.SceneManager.Reset();
            Resources.Reset();
            Application.Reset();
        }

        static void RunFixedSteps()
        {
            float update = Time.deltaTime, step = Time.fixedDeltaTime;
            if (step <= 0f) return;
            int count = 0;
            while (Time.fixedTime + step <= Time.Now + 1e-6)
            {
                // Unity limits fixed-step catch-up by Time.maximumDeltaTime; this loop stops after
                // 50 fixed steps and drops the rest of the lag.
                if (++count > 50) { Time.fixedTime = Time.Now; break; }
                Time.fixedTime += step;
                Time.deltaTime = step;
                World.RunMessage(m => m.FixedUpdate);
                Coroutines.RunFixed();
            }
            Time.deltaTime = update;
        }

        static void RaiseFrame()
        {
            var handlers = Frame;
            if (handlers == null) return;
            foreach (Action handler in handlers.GetInvocationList())
            {
                try { handler(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
