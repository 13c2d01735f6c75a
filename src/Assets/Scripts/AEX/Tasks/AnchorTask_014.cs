/*
 * Three-step tutorial task whose InStep and OutStep handle only steps 1 and 2. Step 1 points at
 * the main screen's PhysicalInteractionButton. Step 2 disables the physical interaction screen,
 * enables InviteFriendsButton, points at it after 0.8 seconds and blocks back navigation. Step 3
 * matches neither switch, so entering or leaving it does nothing beyond the base call and the log.
 */
using System;
using UnityEngine;
using PogoTools;
using UniRx;

namespace RenleDor.AEX
{
	public class AnchorTask_task_014 : AnchorTaskBase
	{
		public AnchorTask_task_014( string task_id )
		{
			TaskId = task_id;
		}

		public override int GetMaxStep()
		{
			return 3;
		}

		public override void InStep( int step )
		{
            base.InStep( step );
			PRDebug.TagLog(TaskManager.lT, TaskManager.lC, string.Format("{0}, InStep: {1}/{2}",TaskId,CurrentStep,GetMaxStep()));
            switch (step)
            {
                case 1:
                    {
						TaskUIManager.Instance.EnableLevelSelectScreen (false);
						TaskUIManager.Instance.EnableMainScreen (false);
						TaskUIManager.Instance.MainScreen.PhysicalInteractionButton.enabled = true;
						// The finger is offset 4.5 units to the right of the button's position
						// along x.
						SetFingerPosition(TaskUIManager.Instance.MainScreen.PhysicalInteractionButton.transform.position + new Vector3(4.5f,0,0),true);
                    }
                    break;
                case 2:
                    {
						TaskUIManager.Instance.EnablePhysicalScreen (false);
						TaskUIManager.Instance.PhysicalInteractionScreen.InviteFriendsButton.enabled = true;
						// The delayed finger placement and wait registration happen only if
						// CurrentStep is still 2 when the timer fires.
						Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(_ => 
                        {
							if(this.CurrentStep == 2)
							{
								SetFingerPosition(TaskUIManager.Instance.PhysicalInteractionScreen.InviteFriendsButton.transform.position,true);
								TaskUIManager.Instance.RegistWaiteToQuitState (TaskId, CurrentStep);
							}
                        });
                        // The view model is held as MenuCommonScreenViewModel without a cast,
                        // since only CanBack is needed from it.
                        MenuCommonScreenViewModel menuScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(PhysicalInteractionScreenViewModel));
                        menuScreen.CanBack = false;
                    }
                    break;
            }
		}

		public override void OutStep( int step )
		{
            base.OutStep( step );
			PRDebug.TagLog(TaskManager.lT, TaskManager.lC, string.Format("{0}, OutStep: {1}/{2}",TaskId,CurrentStep,GetMaxStep()));
            switch (step)
            {
                case 1:
                    {
						TaskUIManager.Instance.EnableLevelSelectScreen (true);
						TaskUIManager.Instance.EnableMainScreen (true);
						// Step 1 re-enables the screens it disabled, because step 2 works on a
						// different screen.
						AnchorTaskBase.UIFinger.SetActive (false);
                    }
                    break;
                case 2:
                    {
						// Reverses step 2 of InStep: the button flag is cleared, CanBack is
						// restored, the screen is re-enabled, the wait is cancelled and the finger
						// is hidden.
						TaskUIManager.Instance.PhysicalInteractionScreen.InviteFriendsButton.enabled = false;
                        MenuCommonScreenViewModel menuScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(PhysicalInteractionScreenViewModel));
                        menuScreen.CanBack = true;
						TaskUIManager.Instance.EnablePhysicalScreen (true);
                        TaskUIManager.Instance.CancelWaitToQuitState();
						AnchorTaskBase.UIFinger.SetActive (false);
                    }
                    break;
            }
		}

		public override void Skip()
		{
			PRDebug.TagLog(TaskManager.lT, TaskManager.lC, string.Format("{0}, Skip: {1}/{2}",TaskId,CurrentStep,GetMaxStep()));
		}
	}
}
