/*
 * Single-step tutorial task that points a finger at the main screen's WatchAdsButton. Unlike the
 * two-step tasks, it registers the wait with TaskUIManager at once rather than after a timer.
 * OutStep re-enables the level-select and main screens, cancels that wait and hides the finger.
 */
using UnityEngine;
using PogoTools;
using UniRx;

namespace RenleDor.AEX
{
	public class AnchorTask_task_012 : AnchorTaskBase
	{
		public AnchorTask_task_012( string task_id )
		{
			TaskId = task_id;
		}

		public override int GetMaxStep()
		{
			return 1;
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
						// The button flag is written after both screens are disabled, so it is the
						// last setting made for that button.
						TaskUIManager.Instance.MainScreen.WatchAdsButton.enabled = true;
						SetFingerPosition(TaskUIManager.Instance.MainScreen.WatchAdsButton.transform.position,true);
						TaskUIManager.Instance.RegistWaiteToQuitState (TaskId, CurrentStep);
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
						TaskUIManager.Instance.CancelWaitToQuitState ();
						AnchorTaskBase.UIFinger.SetActive (false);
                    }
                    break;
            }
		}

		/// <summary>
		/// Skip only logs; it does not restore the screens or hide the finger.
		/// </summary>
		public override void Skip()
		{
			PRDebug.TagLog(TaskManager.lT, TaskManager.lC, string.Format("{0}, Skip: {1}/{2}",TaskId,CurrentStep,GetMaxStep()));
		}
	}
}
