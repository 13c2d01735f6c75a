// Stand-in for EasyTouch (HedgehogTeam): the gesture events and Gesture fields; no input arrives, so an event is raised only by a test's own finger.
using System;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public int fingerIndex;
        public int touchCount;
        public Vector2 startPosition;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float actionTime;
        public Vector2 swipeVector;
        public float twoFingerDistance;

        public Vector3 GetTouchToWorldPoint(float z)
        {
            Camera cam = Camera.main;
            Vector3 screen = new Vector3(position.x, position.y, z);
            return cam != null ? cam.ScreenToWorldPoint(screen) : screen;
        }
    }

    public class EasyTouch
    {
        /// <summary>
        /// These are typed Action&lt;Gesture&gt; here. EasyTouch declares each event with its own
        /// delegate type, such as TouchStartHandler.
        /// </summary>
        public static event Action<Gesture> On_TouchStart;
        public static event Action<Gesture> On_TouchDown;
        public static event Action<Gesture> On_TouchUp;
        public static event Action<Gesture> On_DoubleTap;
        public static event Action<Gesture> On_TouchStart2Fingers;
        public static event Action<Gesture> On_TouchDown2Fingers;

        // Stand-in only, for tests: the player's finger, raised as EasyTouch raises it.
        public static void RaiseTouchStart(Gesture gesture) { On_TouchStart?.Invoke(gesture); }
        public static void RaiseTouchDown(Gesture gesture) { On_TouchDown?.Invoke(gesture); }
        public static void RaiseTouchUp(Gesture gesture) { On_TouchUp?.Invoke(gesture); }
        public static void RaiseDoubleTap(Gesture gesture) { On_DoubleTap?.Invoke(gesture); }

        // A fresh world: the subscribers of the one before are gone.
        internal static void Reset()
        {
            On_TouchStart = On_TouchDown = On_TouchUp = On_DoubleTap = On_TouchStart2Fingers = On_TouchDown2Fingers = null;
            EasyTouchEx.Reset();
        }
    }

    // The per-finger two-finger events and the finger positions.
    public class EasyTouchEx
    {
        public static readonly EasyTouchEx instance = new EasyTouchEx();

        public static event Action<Gesture> On_TouchStartSingle2Fingers;
        public static event Action<Gesture> On_TouchDownSingle2Fingers;
        public static event Action<Gesture> On_TouchUpFirst2Fingers;
        public static event Action<Gesture> On_TouchUpSecond2Fingers;

        public Vector2[] fingerPositions = new Vector2[2];

        internal static void Reset() { On_TouchStartSingle2Fingers = On_TouchDownSingle2Fingers = On_TouchUpFirst2Fingers = On_TouchUpSecond2Fingers = null; }

        public Vector2[] GetTwoFingerPositions() { return (Vector2[])fingerPositions.Clone(); }
    }

    // Named by a using alias in the game; no member is used.
    public class Touch { }
}
