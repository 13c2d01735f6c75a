/*
 * Opens the physical interaction screen through the main screen view model and sets that screen to
 * receive mode, all in a single step. OutStep and Skip only log, so the screen stays open and in
 * receive mode after the step ends.
 */
using PogoTools;
using UnityEngine;

namespace RenleDor.AEX
{
    public class AnchorTask_sb_15 : AnchorTaskBase
    {
        public AnchorTask_sb_15(string task_id)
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
                    MainScreenViewModel mainScreenViewModel = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
                    // The screen is opened first, and only then is its view model fetched by type
                    // through the menu service and switched to receive.
                    mainScreenViewModel.ExecuteOpenPhysicalInterationScreenCmd();
                    PhysicalInteractionScreenViewModel physicalInteractionScreenViewModel = MenuService.Instance.GetMenuScreenViewModel(typeof(PhysicalInteractionScreenViewModel)) as PhysicalInteractionScreenViewModel;
                    // The mode is set through the view model's Value property rather than by a
                    // command, and nothing in OutStep sets it back.
                    physicalInteractionScreenViewModel.PhysicalScreenSendReceiveType.Value = PhysicalScreenSendReceiveType.Receive;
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
