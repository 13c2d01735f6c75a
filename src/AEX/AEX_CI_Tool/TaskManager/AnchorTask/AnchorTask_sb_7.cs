/*
 * Single-step task that activates the center screen, sets MagicOpen on the role sub-screen view
 * model, changes the center screen to the role screen and publishes a request for the character in
 * the main screen GUI with the escape animation. Only InStep has any effect; OutStep and Skip just
 * log and leave every change in place.
 */
using UnityEngine;
using PogoTools;

namespace RenleDor.AEX
{
    public class AnchorTask_sb_7 : AnchorTaskBase
    {
        public AnchorTask_sb_7(string task_id)
        {
            TaskId = task_id;
        }

        public override int GetMaxStep()
        {
            return 1;
        }

        public override void InStep(int step)
        {
            base.InStep(step);
            PRDebug.TagLog(TaskManager.lT, TaskManager.lC, $"{TaskId}, InStep: {CurrentStep}/{GetMaxStep()}");
            switch (step)
            {
                case 1:
                    //escape
                    CenterScreenViewModel centerScreenViewModel = MenuService.Instance.GetMenuScreenViewModel(typeof(CenterScreenViewModel)) as CenterScreenViewModel;
                    centerScreenViewModel.IsActive = true;
                    RoleScreenViewModel roleScreenViewModel = MenuService.Instance.GetCenterScreenSubScreen(typeof(RoleScreenViewModel)) as RoleScreenViewModel;
                    // MagicOpen is set before ExecuteChangeCurrentScreenType, so the flag is
                    // already on when the center screen switches to the role screen.
                    roleScreenViewModel.MagicOpen = true;
                    // The center screen was activated before the role view model was fetched; only
                    // this call changes which sub-screen it shows.
                    centerScreenViewModel.ExecuteChangeCurrentScreenType(typeof(RoleScreenViewModel));
                    MenuService.Instance.Publish(new RequestCharacterInGUICommand
                    {
                        GUIHolderFlag = "MainScreen",
                        AnimationSequenceFlag = "Escape"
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

                    break;
            }
        }
        public override void Skip()
        {
            PRDebug.TagLog(TaskManager.lT, TaskManager.lC, $"{TaskId}, Skip: {CurrentStep}/{GetMaxStep()}");
        }
    }
}
