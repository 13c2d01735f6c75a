/*
 * Runs a two-step guided tutorial task. InStep sets up each step by calling TaskUIManager screen
 * toggles with false, enabling one target button and pointing the shared UIFinger at it. OutStep
 * for the same step makes the same toggle calls with true and hides the finger. Step 2 also
 * registers a wait-to-quit state, which OutStep(2) cancels. Skip only writes a log line.
 */
using System;
using UnityEngine;
using PogoTools;
using UniRx;

namespace RenleDor.AEX
{
	public class AnchorTask_task_012_2 : AnchorTaskBase
	{
		public AnchorTask_task_012_2( string task_id )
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
						TaskUIManager.Instance.MainScreen.DiamondOpenShopButton.enabled = true;
						// The finger sits at an offset from the button, so a button at (3, 5, 0)
						// puts it at (4.2, 4.8, 0).
						SetFingerPosition(TaskUIManager.Instance.MainScreen.DiamondOpenShopButton.transform.position + new Vector3(1.2f,-0.2f,0),true);
                    }
                    break;
                case 2:
                    {
						TaskUIManager.Instance.EnableShopScreen (false);
						TaskUIManager.Instance.DiamondAdsButton.enabled = true;
						RectTransform rect = TaskUIManager.Instance.DiamondScreen.GoodsContent.GetComponent<RectTransform>();
						// Only the horizontal scroll of the goods list is reset, and y is kept, so
						// (-350, 120) becomes (0, 120).
						rect.anchoredPosition = new Vector2(0,rect.anchoredPosition.y);
						// Placing the finger and registering the quit state both wait one second,
						// so CurrentStep is read when the timer fires, not when InStep runs.
						Observable.Timer(TimeSpan.FromSeconds(1.0f)).Subscribe(_ => 
                        {
							Debug.Log("<color=red>AnchorTask_012_2执行</color>");
							SetFingerPosition(TaskUIManager.Instance.DiamondAdsButton.transform.position,true);
							TaskUIManager.Instance.RegistWaiteToQuitState (TaskId, CurrentStep);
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
						TaskUIManager.Instance.EnableLevelSelectScreen (true);
						TaskUIManager.Instance.EnableMainScreen (true);
						AnchorTaskBase.UIFinger.SetActive (false);
                    }
                    break;
                case 2:
                    {
						TaskUIManager.Instance.EnableShopScreen (true);
						TaskUIManager.Instance.CancelWaitToQuitState ();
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
