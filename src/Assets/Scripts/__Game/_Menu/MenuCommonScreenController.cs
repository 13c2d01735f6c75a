/*
 * Controller for the shared menu-screen commands. Nearly every handler only calls the generated
 * base class, with two additions: Close also publishes a RequestCloseCommand, and
 * AddScreenUIContainerCmd marks the view model as holding UI content.
 */
using UnityEngine;


namespace RenleDor.AEX
{
    public class MenuCommonScreenController : MenuCommonScreenControllerBase {
        public MenuCommonScreenController() {
        }

        public override void InitializeMenuCommonScreen(MenuCommonScreenViewModel viewModel)
        {
            base.InitializeMenuCommonScreen(viewModel);
        }
        
        public override void Close(MenuCommonScreenViewModel viewModel)
        {
            base.Close(viewModel);
            
            // The close request is published only after the base Close has run on the view model.
            Publish(new RequestCloseCommand());
        }

        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
        }

        public override void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.QuitScreenCmd(viewModel);
        }

        public override void InitScreenAfterBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenAfterBindCmd(viewModel);
        }

        public override void InitScreenBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenBindCmd(viewModel);
        }

        public override void AddScreenUIContainerCmd(MenuCommonScreenViewModel viewModel)
        {
            base.AddScreenUIContainerCmd(viewModel);

            // OpenBoxItemController reads HaveScreenUIContent to decide whether it must call
            // ExecuteAddScreenUIContainerCmd, so the flag is set here once the container has been
            // added.
            viewModel.HaveScreenUIContent = true;
        }

        public override void GetCurrentScreenSiblingIndex(MenuCommonScreenViewModel viewModel)
        {
            base.GetCurrentScreenSiblingIndex(viewModel);
        }
    }
}
