/*
 * Two-step guided task. Step 1 points the finger at the prop image on the main screen, with only
 * the prop button enabled. Step 2 disables the center screen and, after 0.8 seconds, points at the
 * create button of one of three compound items, chosen from the first prop of the snail bubble
 * manager's last item. The delayed callback also registers the wait-to-quit state while still on
 * step 2 and blocks going back from the center screen. OutStep restores the screens, allows going
 * back again, cancels the registration and hides the finger.
 */
using PogoTools;
using UnityEngine;
using UniRx;
using System;

namespace RenleDor.AEX
{
    public class AnchorTask_sb_5 : AnchorTaskBase
    {
        public AnchorTask_sb_5(string task_id)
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
                    TaskUIManager.Instance.MainScreen.PropButton.enabled = true;
                    SetFingerPosition(TaskUIManager.Instance.MainScreen.GBProp.PropImage.transform.position, true);
                    break;
                case 2:
                    TaskUIManager.Instance.EnableCenterScreen(false);
                    Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(_ =>
                    {
                        if (CurrentStep == 2)
                        {
                            // With no last item, no button is enabled and no finger is placed, but
                            // the wait-to-quit registration below still happens.
                            if (Singleton<SnailBubbleManager>.Instance.LastItem != null)
                            {
                                // Only the first entry of PropsList picks the target: a movie
                                // ticket maps to compound A, infinite hearts to B and explorer
                                // tools to C. Any other prop type enables nothing and places no
                                // finger.
                                switch (Singleton<SnailBubbleManager>.Instance.LastItem.PropsList[0])
                                {
                                    case PropsType.MOVIE_TICKET:
                                        TaskUIManager.Instance.CompoundAItem.CreateButton.enabled = true;
                                        SetFingerPosition(TaskUIManager.Instance.CompoundAItem.CreateButton.transform.position, true);
                                        break; ;
                                    case PropsType.INFINITE_HEARTS:
                                        TaskUIManager.Instance.CompoundBItem.CreateButton.enabled = true;
                                        SetFingerPosition(TaskUIManager.Instance.CompoundBItem.CreateButton.transform.position, true);
                                        break;
                                    case PropsType.EXPLORER_TOOLS:
                                        TaskUIManager.Instance.CompoundCItem.CreateButton.enabled = true;
                                        SetFingerPosition(TaskUIManager.Instance.CompoundCItem.CreateButton.transform.position, true);
                                        break;
                                }
                            }
                            // This registration runs whether or not a compound button was matched,
                            // as long as the task is still on step 2.
                            TaskUIManager.Instance.RegistWaiteToQuitState(TaskId, CurrentStep);
                        }
                        // These two lines sit outside the CurrentStep check, so they run whenever
                        // the timer fires, whatever the current step is.
                        CenterScreenViewModel centerScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(CenterScreenViewModel)) as CenterScreenViewModel;
                        centerScreen.CanBack = false;
                    });
                    break;
            }
        }

        public override void OutStep(int step)
        {
            base.OutStep(step);
            PRDebug.TagLog(TaskManager.lT, TaskManager.lC, $"{TaskId}, OutStep: {CurrentStep}/{GetMaxStep()}");

            CenterScreenViewModel centerScreen;
            switch (step)
            {
                case 1:
                    TaskUIManager.Instance.EnableLevelSelectScreen(true);
                    TaskUIManager.Instance.EnableMainScreen(true);
                    UIFinger.SetActive(false);
                    break;
                case 2:
                    centerScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(CenterScreenViewModel)) as CenterScreenViewModel;
                    // Back navigation is restored here, matching the CanBack = false that the step
                    // 2 timer sets.
                    centerScreen.CanBack = true;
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
