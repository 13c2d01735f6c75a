/*
 * Shows the shared anchor-task finger on a record button at most once per pending tip. It does so
 * only while the leaderboard screen still needs the tip and shows the matching content type:
 * Friend for the Facebook entry point and Around for the service one.
 */
using System;
using UnityEngine;
using PogoTools;

namespace RenleDor.AEX
{
    /// <summary>
    /// Points the finger at another player's replay button once the leaderboard list is shown, while the leaderboard asks for the tip.
    /// </summary>
    public class TutorialLookSomeOneTutorialController : Singleton<TutorialLookSomeOneTutorialController>
    {
        public void TryFacebookShow(Func<Vector3> getRecordButtonPos)
        {
            TryShow(LeaderboardContentType.Friend, getRecordButtonPos);
        }

        public void TryServiceShow(Func<Vector3> getRecordButtonPos)
        {
            TryShow(LeaderboardContentType.Around, getRecordButtonPos);
        }

        private void TryShow(LeaderboardContentType contentType, Func<Vector3> getRecordButtonPos)
        {
            if (MenuService.Instance == null || getRecordButtonPos == null)
            {
                return;
            }
            LeaderboardScreenViewModel screen = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            if (screen == null || !screen.NeedShowLookOtherRecordTip)
            {
                return;
            }
            // A null content type matches either entry point.
            if (screen.ShowLeaderboadContentType.Value != null && screen.ShowLeaderboadContentType.Value != contentType)
            {
                return;
            }
            Vector3 pos = getRecordButtonPos();
            // Vector3.zero counts as no button position yet, so the tip stays pending and a later
            // call can try again.
            if (pos == Vector3.zero)
            {
                return;
            }
            // The flag is cleared before showing the finger, so later calls return early until
            // something sets it again.
            screen.NeedShowLookOtherRecordTip = false;
            AnchorTaskBase.UIFinger.transform.position = pos;
            AnchorTaskBase.UIFinger.SetActive(true);
        }
    }
}
