/*
 * Guides the player through two tutorial steps: step 1 points a finger at the main screen's
 * LineLevelButton, and step 2 points at the name input field after a 0.8 second delay and
 * registers a wait with TaskUIManager. The level-select and main screens are disabled on entering
 * step 1 and re-enabled only when step 2 is left, so they stay off for the whole task.
 */
using System;
using UnityEngine;
using PogoTools;
using UniRx;

namespace RenleDor.AEX
{
	public class AnchorTask_task_001 : AnchorTaskBase
	{
		public AnchorTask_task_001( string task_id )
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
					TaskUIManager.Instance.MainScreen.LineLevelButton.enabled = true;
					SetFingerPosition(TaskUIManager.Instance.MainScreen.LineLevelButton.transform.position,true);
				}
				break;
			case 2:
				{
					MainScreenViewModel mainScreen = MenuService.Instance.GetMenuScreenViewModel (typeof(MainScreenViewModel)) as MainScreenViewModel;
					mainScreen.IsNamingTask = true;
					// The callback runs 0.8 s later and acts only if CurrentStep is still 2, so if
					// the task has already moved on it neither clears IsNamingTask nor places the
					// finger.
					Observable.Timer (TimeSpan.FromSeconds (0.8)).Subscribe (_ =>
                        {
							if(this.CurrentStep == 2)
							{
								mainScreen.IsNamingTask = false;
								SetFingerPosition(TaskUIManager.Instance.MainScreen.NamePlayerInputFild.transform.position,true);
								TaskUIManager.Instance.RegistWaiteToQuitState (TaskId, CurrentStep);
							}
                        });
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
					// The screens are left disabled here; step 2 re-enables them when it is left.
					AnchorTaskBase.UIFinger.SetActive (false);
				}
				break;
			case 2:
				{
					TaskUIManager.Instance.EnableLevelSelectScreen (true);
					TaskUIManager.Instance.EnableMainScreen (true);
					AnchorTaskBase.UIFinger.SetActive (false);
					TaskUIManager.Instance.CancelWaitToQuitState ();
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
