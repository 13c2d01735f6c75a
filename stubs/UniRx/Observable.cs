// Stands in for UniRx.Observable: timers and frame counts run in the player loop; Where, Select, Take and TakeWhile are System.Reactive's.
using System;
using System.Collections.Generic;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class Observable
    {
        // ---- timers (scaled game time unless the scheduler says otherwise) ----

        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return Timer(dueTime, Scheduler.MainThread);
        }

        public static IObservable<long> Timer(TimeSpan dueTime, IScheduler scheduler)
        {
            if (scheduler == null) throw new ArgumentNullException("scheduler");
            return Make<long>(o => scheduler.Schedule(dueTime, () =>
            {
                o.OnNext(0L);
                o.OnCompleted();
            }));
        }

        public static IObservable<long> Interval(TimeSpan period)
        {
            return Make<long>(o =>
            {
                long count = 0;
                return FrameLoop.Schedule(FrameLoop.Clock.Scaled, period.TotalSeconds, Math.Max(period.TotalSeconds, 1e-9), () => o.OnNext(count++));
            });
        }

        // ---- frame counts (one a PlayerLoop.Step) ----

        public static IObservable<long> TimerFrame(int dueTimeFrameCount, FrameCountType frameCountType = FrameCountType.Update)
        {
            return Make<long>(o => FrameLoop.Schedule(FrameLoop.Clock.Frames, dueTimeFrameCount, 0, () =>
            {
                o.OnNext(0L);
                o.OnCompleted();
            }));
        }

        public static IObservable<long> IntervalFrame(int intervalFrameCount, FrameCountType frameCountType = FrameCountType.Update)
        {
            return Make<long>(o =>
            {
                long count = 0;
                int frames = Math.Max(1, intervalFrameCount);
                return FrameLoop.Schedule(FrameLoop.Clock.Frames, frames, frames, () => o.OnNext(count++));
            });
        }

        public static IObservable<long> EveryUpdate()
        {
            return IntervalFrame(1);
        }

        // One notification for each fixed step (Time.fixedDeltaTime of scaled time) the frame covered, delivered in that frame.
        public static IObservable<long> EveryFixedUpdate()
        {
            return Make<long>(o =>
            {
                long count = 0;
                double pending = 0;
                return FrameLoop.Schedule(FrameLoop.Clock.Frames, 1, 1, () =>
                {
                    // UniRx emits these from the FixedUpdate phase itself, but here they all come
                    // in one burst within a frame, with no physics step between them. For example,
                    // with deltaTime 0.05 and step 0.02, pending goes 0.05 to 0.03 to 0.01, so two
                    // values are sent now and 0.01 is carried into the next frame.
                    double step = UnityEngine.Time.fixedDeltaTime;
                    if (step <= 0) return;
                    pending += UnityEngine.Time.deltaTime;
                    while (pending + 1e-6 >= step)
                    {
                        pending -= step;
                        o.OnNext(count++);
                    }
                });
            });
        }

        public static IObservable<Unit> NextFrame(FrameCountType frameCountType = FrameCountType.Update)
        {
            return Make<Unit>(o => FrameLoop.Schedule(FrameLoop.Clock.Frames, 1, 0, () =>
            {
                o.OnNext(Unit.Default);
                o.OnCompleted();
            }));
        }

        // ---- work off the caller's frame: run on the next frame of the player loop, not on another thread ----

        public static IObservable<Unit> Start(Action action)
        {
            if (action == null) throw new ArgumentNullException("action");
            return Start(() =>
            {
                action();
                return Unit.Default;
            });
        }

        public static IObservable<T> Start<T>(Func<T> function)
        {
            if (function == null) throw new ArgumentNullException("function");
            // UniRx runs the function on the thread pool by default, but here it runs in the next
            // frame of the player loop, on the main thread.
            return Make<T>(o => FrameLoop.Schedule(FrameLoop.Clock.Frames, 1, 0, () =>
            {
                T result;
                try { result = function(); }
                catch (Exception e)
                {
                    o.OnError(e);
                    return;
                }
                o.OnNext(result);
                o.OnCompleted();
            }));
        }

        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source)
        {
            return Make<T>(o =>
            {
                var gate = new BooleanGate();
                var subscription = source.Subscribe(
                    x => Later(gate, FrameLoop.Clock.Frames, 1, () => o.OnNext(x)),
                    e => Later(gate, FrameLoop.Clock.Frames, 1, () => o.OnError(e)),
                    () => Later(gate, FrameLoop.Clock.Frames, 1, o.OnCompleted));
                return gate.Then(subscription);
            });
        }

        // Each notification comes dueTime of scaled game time later; an error at once.
        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            double seconds = dueTime.TotalSeconds;
            return Make<T>(o =>
            {
                var gate = new BooleanGate();
                var subscription = source.Subscribe(
                    x => Later(gate, FrameLoop.Clock.Scaled, seconds, () => o.OnNext(x)),
                    e => { if (!gate.Closed) o.OnError(e); },
                    () => Later(gate, FrameLoop.Clock.Scaled, seconds, o.OnCompleted));
                return gate.Then(subscription);
            });
        }

        // ---- operators handed on to System.Reactive ----

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Rx.Where(source, predicate);
        }

        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector)
        {
            return Rx.Select(source, selector);
        }

        public static IObservable<T> Take<T>(this IObservable<T> source, int count)
        {
            return Rx.Take(source, count);
        }

        public static IObservable<T> TakeWhile<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Rx.TakeWhile(source, predicate);
        }

        // Every item of the sequence at once, on subscription, then OnCompleted.
        public static IObservable<T> ToObservable<T>(this IEnumerable<T> source)
        {
            if (source == null) throw new ArgumentNullException("source");
            return Make<T>(o =>
            {
                using (var e = source.GetEnumerator())
                {
                    while (true)
                    {
                        T current;
                        try
                        {
                            if (!e.MoveNext()) break;
                            current = e.Current;
                        }
                        catch (Exception ex)
                        {
                            o.OnError(ex);
                            return Disposable.Empty;
                        }
                        o.OnNext(current);
                    }
                }
                o.OnCompleted();
                return Disposable.Empty;
            });
        }

        // ---- plumbing ----

        static IObservable<T> Make<T>(Func<IObserver<T>, IDisposable> subscribe)
        {
            return new AnonymousObservable<T>(subscribe);
        }

        static void Later(BooleanGate gate, FrameLoop.Clock clock, double due, Action action)
        {
            if (gate.Closed) return;
            FrameLoop.Schedule(clock, due, 0, () => { if (!gate.Closed) action(); });
        }

        sealed class AnonymousObservable<T> : IObservable<T>
        {
            readonly Func<IObserver<T>, IDisposable> subscribe;

            public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { this.subscribe = subscribe; }

            public IDisposable Subscribe(IObserver<T> observer)
            {
                if (observer == null) throw new ArgumentNullException("observer");
                return subscribe(observer) ?? Disposable.Empty;
            }
        }

        // Closed once the subscription is disposed: work already queued in the player loop then does nothing.
        sealed class BooleanGate
        {
            public bool Closed;

            public IDisposable Then(IDisposable upstream)
            {
                return Disposable.Create(() =>
                {
                    Closed = true;
                    upstream.Dispose();
                });
            }
        }
    }
}
