/*
 * Two-step tutorial task that points a finger first at the main screen's SettingButton, then at
 * the setting screen's LinkFaceBookButton. Each InStep case disables the relevant screen and
 * enables just the target button, and the matching OutStep case undoes those changes. Step 2 also
 * clears CanBack on the setting screen view model and registers a wait with TaskUIManager, and
 * OutStep reverses both.
 */
using System;
using UnityEngine;
using PogoTools;
using UniRx;

namespace RenleDor.AEX
{
	public class AnchorTask_task_002 : AnchorTaskBase
	{
		public AnchorTask_task_002( string task_id )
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
						TaskUIManager.Instance.MainScreen.SettingButton.enabled = true;
						// The finger sits 0.5 units left of the button and is rotated -215 degrees
						// about z; OutStep for step 1 resets that rotation to zero, so step 2 and
						// later tasks get an unrotated finger.
						SetFingerPosition(TaskUIManager.Instance.MainScreen.SettingButton.transform.position - new Vector3(0.5f,0,0),true);
						AnchorTaskBase.UIFinger.transform.localRotation = Quaternion.Euler(new Vector3(0,0,-215));
                    }
                    break;
                case 2:
                    {
						TaskUIManager.Instance.EnableSettingScreen (false);
						TaskUIManager.Instance.SettingScreen.LinkFaceBookButton.enabled = true;
                        // After 0.8 s the finger is placed and the wait registered only if
                        // CurrentStep is still 2; the CanBack change below runs immediately, not
                        // after the delay.
                        Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(_ => 
                        {
							if(this.CurrentStep == 2)
							{
								SetFingerPosition(TaskUIManager.Instance.SettingScreen.LinkFaceBookButton.transform.position,true);
								TaskUIManager.Instance.RegistWaiteToQuitState(TaskId, CurrentStep);
							}
                        });
						SettingScreenViewModel settingScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(SettingScreenViewModel)) as SettingScreenViewModel;
						settingScreen.CanBack = false;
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
						AnchorTaskBase.UIFinger.SetActive (false);
						AnchorTaskBase.UIFinger.transform.localRotation = Quaternion.Euler (Vector3.zero);
                    }
                    break;
                case 2:
                    {
						SettingScreenViewModel settingScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(SettingScreenViewModel)) as SettingScreenViewModel;
						settingScreen.CanBack = true;
						// The LinkFaceBookButton flag set in InStep is cleared here, before the
						// whole setting screen is re-enabled.
						TaskUIManager.Instance.SettingScreen.LinkFaceBookButton.enabled = false;
						TaskUIManager.Instance.EnableSettingScreen (true);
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
