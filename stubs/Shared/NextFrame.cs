// Not part of any library: hands the stand-in services' answers to the game on the next player-loop frame.
using System;
using System.Collections.Generic;
using UnityEngine;

internal static class NextFrame
{
    static readonly object gate = new object();
    static List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();
    static GameObject marker;

    // PlayerLoop.Reset destroys every GameObject and clears the Frame handlers: a destroyed marker
    // means a fresh world, and the answers still pending belong to the old one.
    internal static void Post(Action answer)
    {
        lock (gate)
        {
            if (marker == null)
            {
                pending = new List<KeyValuePair<int, Action>>();
                marker = new GameObject("ServiceCallbacks");
                UnityEngine.Object.DontDestroyOnLoad(marker);
            }
            pending.Add(new KeyValuePair<int, Action>(Time.frameCount, answer));
        }
        PlayerLoop.Frame -= Run;
        PlayerLoop.Frame += Run;
    }

    static void Run()
    {
        var due = new List<Action>();
        lock (gate)
        {
            int frame = Time.frameCount;
            pending.RemoveAll(p =>
            {
                if (p.Key >= frame) return false;
                due.Add(p.Value);
                return true;
            });
        }
        foreach (var answer in due)
        {
            try { answer(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
