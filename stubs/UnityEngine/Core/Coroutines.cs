// Stands in for the engine's coroutine scheduler: runs MonoBehaviour coroutines inside the player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();
        static readonly object EndOfFrame = new object(), FixedStep = new object();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (owner.destroyed || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, root = routine, methodName = methodName };
            co.stack.Push(routine);
            running.Add(co);
            Advance(co);
            return co;
        }

        internal static Coroutine StartByName(MonoBehaviour owner, string methodName, object value)
        {
            var method = World.Find(owner.GetType(), methodName, value == null ? 0 : 1) ?? World.Find(owner.GetType(), methodName, 1);
            if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var routine = (IEnumerator)World.Call(owner, method, method.GetParameters().Length == 0 ? new object[0] : new[] { value });
            return routine == null ? null : Start(owner, routine, methodName);
        }

        internal static void Stop(MonoBehaviour owner, Coroutine co) { if (co != null && co.owner == owner) Finish(co); }
        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in running.ToArray()) if (co.owner == owner && co.root == routine) Finish(co);
        }
        internal static void Stop(MonoBehaviour owner, string methodName)
        {
            foreach (var co in running.ToArray()) if (co.owner == owner && co.methodName == methodName) Finish(co);
        }
        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var co in running.ToArray()) if (co.owner == owner) Finish(co);
        }

        static void Finish(Coroutine co)
        {
            if (co.finished) return;
            co.finished = true;
            co.stack.Clear();
            co.waitOn = null;
            running.Remove(co);
            // Whoever yielded this coroutine goes on in the same frame.
            foreach (var waiter in running.ToArray())
                if (!waiter.finished && waiter.waitOn == co) Advance(waiter);
        }

        // Runs the coroutine until its next wait.
        static void Advance(Coroutine co)
        {
            while (!co.finished)
            {
                if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { Finish(co); return; }
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(co); return; }
                if (co.finished) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (current is Coroutine other && other.finished) continue;
                Wait(co, current);
                return;
            }
        }

        static void Wait(Coroutine co, object on)
        {
            co.waitFrame = Time.frameCount;
            co.waitOn = on;
            if (on is WaitForSeconds w) co.waitUntil = Time.Now + w.seconds;
            else if (on is WaitForEndOfFrame) co.waitOn = EndOfFrame;
            else if (on is WaitForFixedUpdate) co.waitOn = FixedStep;
        }

        static bool Ready(Coroutine co)
        {
            var on = co.waitOn;
            if (on == EndOfFrame || on == FixedStep || on is Coroutine) return false;
            if (co.waitFrame >= Time.frameCount) return false;
            if (on is WaitForSeconds) return Time.Now >= co.waitUntil - 1e-6;
            if (on is AsyncOperation op) return op.isDone;
            return true;
        }

        // After Update: every coroutine whose wait is over.
        internal static void RunUpdate()
        {
            foreach (var co in running.ToArray()) if (!co.finished && Ready(co)) Advance(co);
        }

        internal static void RunEndOfFrame()
        {
            foreach (var co in running.ToArray()) if (!co.finished && co.waitOn == EndOfFrame) Advance(co);
        }

        internal static void RunFixed()
        {
            foreach (var co in running.ToArray()) if (!co.finished && co.waitOn == FixedStep && co.waitFrame < Time.frameCount) Advance(co);
        }

        internal static void Reset()
        {
            foreach (var co in running.ToArray()) Finish(co);
            running.Clear();
        }
    }
}
