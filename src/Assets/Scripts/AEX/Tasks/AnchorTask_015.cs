/*
 * Two-step tutorial task. Step 1 points at the prop image on the main screen with PropButton
 * enabled. Step 2 disables the center screen, enables the role screen's UseProp2Button and points
 * at it after 0.8 seconds. Step 2 also clears CanBack on the center screen view model, and OutStep
 * undoes each step's changes, including cancelling the registered wait.
 */
using System;
using UnityEngine;
using PogoTools;
using UniRx;

namespace RenleDor.AEX
{
	public class AnchorTask_task_015 : AnchorTaskBase
	{
		public AnchorTask_task_015( string task_id )
		{
			TaskId = task_id;
		}

		public override int GetMaxStep()
		{
			return 2;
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
						TaskUIManager.Instance.MainScreen.PropButton.enabled = true;
						SetFingerPosition(TaskUIManager.Instance.MainScreen.GBProp.PropImage.transform.position,true);
                    }
                    break;
                case 2:
                    {
						TaskUIManager.Instance.EnableCenterScreen (false);
						// The button is enabled at once, while the finger placement and the wait
						// registration are held back until the timer fires.
						TaskUIManager.Instance.RoleScreen.UseProp2Button.enabled = true;
						Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(_ => 
                        {
							// If the task has moved past step 2 before 0.8 s elapse, the finger is
							// not placed and no wait is registered.
							if(this.CurrentStep == 2)
							{
								SetFingerPosition(TaskUIManager.Instance.RoleScreen.UseProp2Button.transform.position,true);
								TaskUIManager.Instance.RegistWaiteToQuitState (TaskId, CurrentStep);
							}
                        });
                        CenterScreenViewModel centerScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(CenterScreenViewModel)) as CenterScreenViewModel;
                        centerScreen.CanBack = false;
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
						// The screens re-enabled here belong to step 1 only; step 2 disables a
						// different screen.
						AnchorTaskBase.UIFinger.SetActive (false);
                    }
                    break;
                case 2:
                    {
						// Clears the button flag set in InStep; the wait is cancelled before
						// CanBack and the center screen are restored.
						TaskUIManager.Instance.RoleScreen.UseProp2Button.enabled = false;
                        CenterScreenViewModel centerScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(CenterScreenViewModel)) as CenterScreenViewModel;
                        TaskUIManager.Instance.CancelWaitToQuitState();
                        centerScreen.CanBack = true;
						TaskUIManager.Instance.EnableCenterScreen (true);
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
