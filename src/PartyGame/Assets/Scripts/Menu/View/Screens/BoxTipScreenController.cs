/*
 * Handles the treasure box prompt, branching on whether the box is a stage box or another kind.
 * Taking a stage box records it for that stage and sets the main screen's box count from the task
 * manager's chest list; other boxes are taken through the menu service, which also shows an
 * effect. Giving up publishes a player event, hides this screen, shows and fixes the main screen,
 * discards the box in the task manager and finally publishes a screen refresh.
 */
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.IOC;
using System.Linq;

namespace  RenleDor.AEX
{
    public class BoxTipScreenController : BoxTipScreenControllerBase
    {
        public override void InitializeBoxTipScreen(BoxTipScreenViewModel viewModel)
        {
            base.InitializeBoxTipScreen(viewModel);

        }
        public override void GetStoreBox(BoxTipScreenViewModel viewModel)
        {
            base.GetStoreBox(viewModel);
            var mainScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            if (viewModel.CurrentBoxType == BoxType.Stage)
            {
                MenuService.Instance.AddStageBoxData(viewModel.StageId);
                // The count is read after the box has been added for the stage.
                mainScreen.GBoxCount= TaskManager.Instance.data.treasureChestsItems.Count();
            }
            else
            {
                MenuService.Instance.GetBoxFromDataAndShowEffect();
            }
        }

        public override void GiveUpBox(BoxTipScreenViewModel viewModel)
        {
            base.GiveUpBox(viewModel);
            Publish(new PlayerEventCommand() { itemToEvent = EventItem.OnGiveupBox,  attributes = null });
            viewModel.IsActive = false;
            var mainScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            mainScreen.IsActive = true;
            mainScreen.IsFixed = true;
            // LBVM is used only in the stage branch below.
            var LBVM = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
            if (viewModel.CurrentBoxType == BoxType.Stage)
            {
                // For a stage box the level select screen updates all stages, the win screen stops
                // showing the box and the leaderboard is unlocked and shown again.
                TaskManager.Instance.GiveUpStageTC(viewModel.StageId);
                var mapVM = MapService.Instence.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)) as LevelSelectScreenViewModel;
                mapVM.ExecuteUpdateAllStage();
                var winVM = MenuService.Instance.GetLeaderboardScreenSubScreen(typeof(WinScreenViewModel)) as WinScreenViewModel;
                winVM.HaveBoxShouldShow = false;
                LBVM.ReceiveEventLock = false;
                LBVM.IsActive = true;
            }
            else
            {
                // For other boxes the task manager clears its entry and the task UI is reset from
                // task status.
                TaskManager.Instance.ClearPTC();
                TaskUIService.Instance.SetTaskStateFormTaskStatus();
            }
            // Published after either branch, so both kinds of box end in a screen refresh.
            Publish(new RefreshScreenCommand());
        }
        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
            

        }
    }
}
