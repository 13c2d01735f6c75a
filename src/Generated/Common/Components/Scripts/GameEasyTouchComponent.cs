/*
 * Connects the EasyTouch and EasyTouchEx gesture events to the handlers of the attached GameView,
 * and disconnects them again. The subscribed flag makes both calls idempotent: a repeated
 * subscribe never attaches a handler twice, and an unsubscribe without a prior subscribe does
 * nothing.
 */
using HedgehogTeam.EasyTouch;
using RenleDor.AEX;
using UnityEngine;
namespace RenleDor.AEX
{
    public class GameEasyTouchComponent : GameEasyTouchComponentBase
    {
        private bool subscribed;

        public virtual GameView GameView
        {
            // This is null when the attached view is not a GameView. In that case both methods
            // return without touching the events or the flag.
            get { return View as GameView; }
        }

        public virtual void EasyTouchSubscribeEvent()
        {
            if (subscribed || GameView == null) return;
            // The flag is set before attaching, so a second call returns at the guard.
            subscribed = true;
            EasyTouch.On_TouchStart += GameView.MouseButtonDownHandler;
            EasyTouch.On_TouchDown += GameView.MouseButtonMoveHandler;
            EasyTouch.On_TouchUp += GameView.MouseButtonUpHandler;
            // On_TouchUp gets two handlers; the C# multicast delegate calls them in this order on
            // each touch end.
            EasyTouch.On_TouchUp += GameView.On_TouchUp_HotAreaSkill;
            EasyTouch.On_TouchStart2Fingers += GameView.On_TouchStart2Fingers;
            EasyTouch.On_TouchDown2Fingers += GameView.On_TouchDown2Fingers;
            EasyTouchEx.On_TouchStartSingle2Fingers += GameView.On_TouchStartSingle2Fingers;
            EasyTouchEx.On_TouchDownSingle2Fingers += GameView.On_TouchDownSingle2Fingers;
            EasyTouchEx.On_TouchUpFirst2Fingers += GameView.On_TouchUpFirst2Fingers;
            EasyTouchEx.On_TouchUpSecond2Fingers += GameView.On_TouchUpSecond2Fingers;
        }

        public virtual void EasyTouchUnsubscribeEvent()
        {
            if (!subscribed || GameView == null) return;
            // Removal detaches the current GameView's delegates. It matches the subscription only
            // if View is the same object it was at subscribe time.
            subscribed = false;
            EasyTouch.On_TouchStart -= GameView.MouseButtonDownHandler;
            EasyTouch.On_TouchDown -= GameView.MouseButtonMoveHandler;
            EasyTouch.On_TouchUp -= GameView.MouseButtonUpHandler;
            EasyTouch.On_TouchUp -= GameView.On_TouchUp_HotAreaSkill;
            EasyTouch.On_TouchStart2Fingers -= GameView.On_TouchStart2Fingers;
            EasyTouch.On_TouchDown2Fingers -= GameView.On_TouchDown2Fingers;
            EasyTouchEx.On_TouchStartSingle2Fingers -= GameView.On_TouchStartSingle2Fingers;
            EasyTouchEx.On_TouchDownSingle2Fingers -= GameView.On_TouchDownSingle2Fingers;
            EasyTouchEx.On_TouchUpFirst2Fingers -= GameView.On_TouchUpFirst2Fingers;
            EasyTouchEx.On_TouchUpSecond2Fingers -= GameView.On_TouchUpSecond2Fingers;
        }
    }
}
