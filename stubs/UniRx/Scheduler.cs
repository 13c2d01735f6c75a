// Stands in for UniRx.IScheduler and UniRx.Scheduler: where timed work runs; the main thread is the player loop.
using System;

namespace UniRx
{
    /// <summary>
    /// UniRx's IScheduler also has Now and an immediate Schedule(Action); this one has only the
    /// timed Schedule.
    /// </summary>
    public interface IScheduler
    {
        IDisposable Schedule(TimeSpan dueTime, Action action);
    }

    public static class Scheduler
    {
        // Counts scaled game time (Time.deltaTime).
        public static IScheduler MainThread { get; } = new MainThreadScheduler(FrameLoop.Clock.Scaled);
        // Counts unscaled time (Time.unscaledDeltaTime).
        public static IScheduler MainThreadIgnoreTimeScale { get; } = new MainThreadScheduler(FrameLoop.Clock.Unscaled);

        sealed class MainThreadScheduler : IScheduler
        {
            readonly FrameLoop.Clock clock;

            public MainThreadScheduler(FrameLoop.Clock clock) { this.clock = clock; }

            public IDisposable Schedule(TimeSpan dueTime, Action action)
            {
                return FrameLoop.Schedule(clock, dueTime.TotalSeconds, 0, action);
            }
        }
    }
}
