// Stands in for UnityEngine.Time: clocks advanced by PlayerLoop.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double scaledTotal, unscaledTotal;
        static float scale = 1f;

        /// <summary>
        /// Inside FixedUpdate Unity returns Time.fixedTime, while this stub always gives the
        /// frame's scaled total.
        /// </summary>
        public static float time { get { return (float)scaledTotal; } }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get { return (float)unscaledTotal; } }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }

        internal static double fixedTime;
        internal static double Now { get { return scaledTotal; } }
        internal static double UnscaledNow { get { return unscaledTotal; } }

        internal static void Reset()
        {
            scaledTotal = unscaledTotal = fixedTime = 0;
            deltaTime = unscaledDeltaTime = 0f;
            frameCount = 0; scale = 1f; fixedDeltaTime = 0.02f;
        }

        internal static void Advance(float unscaled)
        {
            unscaledDeltaTime = unscaled;
            unscaledTotal += unscaled;
            // Unity caps deltaTime at Time.maximumDeltaTime, but here it is never capped.
            deltaTime = unscaled * scale;
            scaledTotal += deltaTime;
            frameCount++;
        }
    }
}
