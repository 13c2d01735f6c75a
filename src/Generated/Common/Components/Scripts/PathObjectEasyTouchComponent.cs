/*
 * Feeds EasyTouch down and up events to the attached PathObjectView while subscribed. The first
 * down event after each subscribe starts the path at the touch position. Every later down event
 * checks the object mode and then moves.
 */
using HedgehogTeam.EasyTouch;
using RenleDor.AEX;
using UnityEngine;

namespace RenleDor.AEX
{
    public class PathObjectEasyTouchComponent : PathObjectEasyTouchComponentBase
    {
        private bool subscribed;

        private bool started;

        public PathObjectView PathObjectView
        {
            get { return View as PathObjectView; }
        }

        public void EasyTouchSubscribeEvent()
        {
            if (subscribed) return;
            subscribed = true;
            // Resetting this here makes each new subscription begin with a start event.
            started = false;
            EasyTouch.On_TouchDown += HandleOn_TouchDown;
            EasyTouch.On_TouchUp += HandleOn_TouchUp;
        }

        public void EasyTouchUnsubscribeEvent()
        {
            if (!subscribed) return;
            subscribed = false;
            EasyTouch.On_TouchDown -= HandleOn_TouchDown;
            EasyTouch.On_TouchUp -= HandleOn_TouchUp;
        }

        private void HandleOn_TouchDown(Gesture gesture)
        {
            // Touches are ignored while the view is not a PathObjectView or PathObject is null,
            // and started stays unchanged meanwhile.
            if (PathObjectView == null || PathObject == null) return;
            // The finger's first moment down on the path in design starts it there.
            if (!started)
            {
                started = true;
                PathObjectView.MouseButtonDownHandler(gesture.position);
                return;
            }
            PathObjectView.CheckForPathObjectMode(gesture);
            PathObjectView.MouseButtonMoveHandler(gesture);
        }

        private void HandleOn_TouchUp(Gesture gesture)
        {
            if (PathObjectView == null || PathObject == null) return;
            // The up handler takes no position. It runs for every touch end while the view and
            // PathObject exist.
            PathObjectView.MouseButtonUpHandler();
        }
    }
}
