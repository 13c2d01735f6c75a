/*
 * Two-step guided task that points the finger at the main screen achievement button, then at the
 * first achievement item once the achievement screen is open. Step 2 disables the close-panel
 * button and, after 0.8 seconds, runs the lock-first-complete-achievement command, places the
 * finger and registers the task and current step with the wait-to-quit state. OutStep re-enables
 * what each step turned off and hides the finger.
 */
using PogoTools;
using UnityEngine;
using UniRx;
using System;

namespace RenleDor.AEX
{
    public class AnchorTask_sb_9 : AnchorTaskBase
    {
        public AnchorTask_sb_9(string task_id)
        {
            TaskId = task_id;
        }

        public override int GetMaxStep()
        {
            return 2;
        }

        public override void InStep(int step)
        {
            base.InStep(step);
            PRDebug.TagLog(TaskManager.lT, TaskManager.lC, $"{TaskId}, InStep: {CurrentStep}/{GetMaxStep()}");

            switch (step)
            {
                case 1:
                    TaskUIManager.Instance.EnableLevelSelectScreen(false);
                    TaskUIManager.Instance.EnableMainScreen(false);
                    TaskUIManager.Instance.MainScreen.AchievementButton.enabled = true;
                    // The finger is offset from the button: a button at (1, 2, 0) puts it at (1.7,
                    // 1.3, 0).
                    SetFingerPosition(TaskUIManager.Instance.MainScreen.AchievementButton.transform.position + new Vector3(0.7f,-0.7f,0f), true);
                    break;
                case 2:
                    TaskUIManager.Instance.AchievementScreen.ClosePanelButton.enabled = false;
                    AchievementScreenViewModel achievementScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(AchievementScreenViewModel)) as AchievementScreenViewModel;
                    // This callback has no CurrentStep check, so it runs all three of its actions
                    // whenever the timer fires.
                    Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(_ => {
                        achievementScreen.ExecuteLockFirstCompleteAchievementCmd();
                        // The item's position is shifted right by 6 and down by 0.2: an item at
                        // (0, 1, 0) gives a finger at (6, 0.8, 0).
                        SetFingerPosition(TaskUIManager.Instance.AchievementScreen.GetFirstAchievemntItem().position + new Vector3(6f,-0.2f,0f), true);
                        TaskUIManager.Instance.RegistWaiteToQuitState(TaskId, CurrentStep);
                    });
                    break;
            }
        }

        public override void OutStep(int step)
        {
            base.OutStep(step);
            PRDebug.TagLog(TaskManager.lT, TaskManager.lC, $"{TaskId}, OutStep: {CurrentStep}/{GetMaxStep()}");

            switch (step)
            {
                case 1:
                    TaskUIManager.Instance.EnableLevelSelectScreen(true);
                    TaskUIManager.Instance.EnableMainScreen(true);
                    UIFinger.SetActive(false);
                    break;
                case 2:
                    TaskUIManager.Instance.AchievementScreen.ClosePanelButton.enabled = true;
                    UIFinger.SetActive(false);
                    break;
            }
        }

        public override void Skip()
        {
            PRDebug.TagLog(TaskManager.lT, TaskManager.lC, $"{TaskId}, Skip: {CurrentStep}/{GetMaxStep()}");
        }
    }
}
