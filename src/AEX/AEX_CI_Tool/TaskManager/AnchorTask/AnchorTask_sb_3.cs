/*
 * Two-step guided task. Step 1 points the finger at the prop image on the main screen, with only
 * the prop button enabled. Step 2 points at the open-box button of the first open-box item once
 * the center screen is up: it turns the center screen off, waits 0.8 seconds, and only if the task
 * is still on step 2 places the finger and registers the task and step with the wait-to-quit
 * state. OutStep reverses each step by re-enabling the screens, cancelling the wait-to-quit
 * registration for step 2 and hiding the finger.
 */
using PogoTools;
using UnityEngine;
using UniRx;
using System;

namespace RenleDor.AEX
{
    public class AnchorTask_sb_3 : AnchorTaskBase
    {
        public AnchorTask_sb_3(string task_id)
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
                    // The enabled control is the prop button, while the finger targets the prop
                    // image's position.
                    TaskUIManager.Instance.MainScreen.PropButton.enabled = true;
                    SetFingerPosition(TaskUIManager.Instance.MainScreen.GBProp.PropImage.transform.position, true);
                    break;
                case 2:
                    TaskUIManager.Instance.EnableCenterScreen(false);
                    Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(_ =>
                    {
                        if (CurrentStep == 2)
                        {
                            SetFingerPosition(TaskUIManager.Instance.OpenBoxItemContent1.RoleBoxItem.OpenBoxButton.transform.position, true);
                            // Registration happens inside the guard, so a task that left step 2
                            // during the delay never registers; OutStep's cancel still runs in
                            // either case.
                            TaskUIManager.Instance.RegistWaiteToQuitState(TaskId, CurrentStep);
                        }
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
                    TaskUIManager.Instance.EnableCenterScreen(true);
                    TaskUIManager.Instance.CancelWaitToQuitState();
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
