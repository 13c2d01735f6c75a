/*
 * Runs a three-step guided tutorial task that leads the player from the level map to the start
 * screen and on to the record button on the game HUD. Each InStep case calls TaskUIManager toggles
 * with false, sets limit or CanBack flags on MapService or on view models fetched from
 * MenuService, and places the shared UIFinger. The matching OutStep case calls the same toggles
 * with true and sets the flags back. Step 3's delayed callback is kept so that OutStep(3) and Skip
 * can cancel it.
 */
using System;
using UnityEngine;
using PogoTools;
using UniRx;

namespace RenleDor.AEX
{
    public class AnchorTask_task_013 : AnchorTaskBase
    {
        /// <summary>
        /// This field stays null until step 3 is entered, which is why every Dispose call is
        /// guarded by a null check.
        /// </summary>
        private IDisposable _step3Timer;
        public AnchorTask_task_013( string task_id )
        {
            TaskId = task_id;
        }

        public override int GetMaxStep()
        {
            // Step 3 is the last step; any step number outside 1 to 3 passes through both switches
            // with no effect.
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
						// Both the map pin and NotCurrentLevelClickLimit are set here, and
						// OutStep(1) reverses each by passing false.
						TaskUIManager.Instance.LevelSelect.FixedMapToCurrentLevel (true);
						TaskUIManager.Instance.EnableMainScreen (false);
						MapService.Instence.NotCurrentLevelClickLimit = true;
						SetFingerPosition(TaskUIManager.Instance.LevelSelect.CurrentNode.position,true);
                    }
                    break;
                case 2:
                    {
						TaskUIManager.Instance.EnableStartScreen (false);
						TaskUIManager.Instance.EnableLeaderboardScreen (false);
                        LeaderboardScreenViewModel leaderboardScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
                        // The leaderboard view model is looked up by type. OutStep(2) looks it up
                        // again and sets these two flags back.
                        leaderboardScreen.LimitPLayerRecordButton = true;
                        leaderboardScreen.CanBack = false;
						// The play button is enabled only inside this callback, 0.8 seconds after
						// the step begins.
						Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(_ => 
                        {
							SetFingerPosition(TaskUIManager.Instance.StartScreen.PlayButton.transform.position,true);
							TaskUIManager.Instance.StartScreen.PlayButton.enabled = true;
                        });
                    }
                    break;
                case 3:
                    {
						TaskUIManager.Instance.EnableGameHudScreen (false);
						TaskUIManager.Instance.GameHudScreen.RecordButton.enabled = true;
						GameHudScreenViewModel gameScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
						gameScreen.CanBack = false;
						// If this subscription is disposed before 1.5 seconds pass, the callback
						// never runs, so the finger is not moved and RegistWaiteToQuitState is not
						// called.
						_step3Timer = Observable.Timer(TimeSpan.FromSeconds(1.5f)).Subscribe (_ => 
                        {
							SetFingerPosition(TaskUIManager.Instance.GameHudScreen.RecordButton.transform.position,true);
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
						TaskUIManager.Instance.LevelSelect.FixedMapToCurrentLevel (false);
						TaskUIManager.Instance.EnableMainScreen (true);
						AnchorTaskBase.UIFinger.SetActive (false);
						MapService.Instence.NotCurrentLevelClickLimit = false;
                    }
                    break;
                case 2:
                    {
						TaskUIManager.Instance.EnableStartScreen (true);
						TaskUIManager.Instance.EnableLeaderboardScreen (true);
                        LeaderboardScreenViewModel leaderboardScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
                        leaderboardScreen.LimitPLayerRecordButton = false;
                        leaderboardScreen.CanBack = true;
						AnchorTaskBase.UIFinger.SetActive (false);
                    }
                    break;
                case 3:
                    {
						TaskUIManager.Instance.EnableGameHudScreen (true);
						// Dispose runs before CancelWaitToQuitState, so a pending callback cannot
						// register the quit state after it has been cancelled.
						if (_step3Timer != null) _step3Timer.Dispose ();
						TaskUIManager.Instance.CancelWaitToQuitState ();
						GameHudScreenViewModel gameScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
						gameScreen.CanBack = true;
						AnchorTaskBase.UIFinger.SetActive (false);
                    }
                    break;
            }
		}

		public override void Skip()
		{
			PRDebug.TagLog(TaskManager.lT, TaskManager.lC, string.Format("{0}, Skip: {1}/{2}",TaskId,CurrentStep,GetMaxStep()));
			// Skip does not check CurrentStep. It restores the step 2 and step 3 screen and
			// CanBack settings together and disposes the step-3 timer if one was started.
			TaskUIManager.Instance.EnableStartScreen (true);
			TaskUIManager.Instance.EnableLeaderboardScreen (true);
			LeaderboardScreenViewModel leaderboardScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
			leaderboardScreen.CanBack = true;
			if (_step3Timer != null) _step3Timer.Dispose ();
			GameHudScreenViewModel gameScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
			gameScreen.CanBack = true;
			AnchorTaskBase.UIFinger.SetActive (false);
		}
    }
}
