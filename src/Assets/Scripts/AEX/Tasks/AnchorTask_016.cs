/*
 * Single-step tutorial task that pins the level map to the current level, disables StoryButton,
 * blocks event handling on the main screen view model and points the finger at TutorialNode.
 * OutStep undoes each of these changes, and this task registers no wait with TaskUIManager.
 */
using UnityEngine;
using PogoTools;
using UniRx;

namespace RenleDor.AEX
{
	public class AnchorTask_task_016 : AnchorTaskBase
	{
		public AnchorTask_task_016( string task_id )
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
						TaskUIManager.Instance.LevelSelect.FixedMapToCurrentLevel(true);
						TaskUIManager.Instance.LevelSelect.StoryButton.enabled = false;
                        MainScreenViewModel mainScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
                        // Both flags are set here: CanReceiveEvent is cleared and ReceiveEventLock
                        // is raised; OutStep releases the lock before setting CanReceiveEvent
                        // back.
                        mainScreen.CanReceiveEvent = false;
                        mainScreen.ReceiveEventLock = true;
						// The finger targets the tutorial node on the level map rather than a
						// button.
						SetFingerPosition(TaskUIManager.Instance.LevelSelect.TutorialNode.position,true);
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
						// Releases the map pin set in InStep, before the finger is hidden and
						// events are re-enabled.
						TaskUIManager.Instance.LevelSelect.FixedMapToCurrentLevel(false);
                        MainScreenViewModel mainScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
						AnchorTaskBase.UIFinger.SetActive (false);
                        mainScreen.ReceiveEventLock = false;
                        mainScreen.CanReceiveEvent = true;
						TaskUIManager.Instance.LevelSelect.StoryButton.enabled = true;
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
