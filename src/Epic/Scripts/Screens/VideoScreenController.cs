/*
 * Runs the top-level record video screen. An update counts how many thirty-stage pages lie before
 * the last stage whose StageStatus is 2. Entering a page switches the center screen to the video
 * sub screen, hands it the page number and asks it to refresh.
 */
using System;
using System.Linq;
using UnityEngine;
using UniRx;
using uFrame.IOC;

namespace RenleDor.AEX
{
    public class VideoScreenController : VideoScreenControllerBase
    {
        [Inject]
        public DataService dataService;

        [Inject]
        public LevelLoaderService levelLoaderService;

        [Inject]
        public MenuService menuService;

        public override void InitializeVideoScreen(VideoScreenViewModel viewModel)
        {
            base.InitializeVideoScreen(viewModel);
        }

        public override void UpdateVideoScreen(VideoScreenViewModel viewModel)
        {
            base.UpdateVideoScreen(viewModel);

            var unlockInfo = dataService.StageInfoList.LastOrDefault(a => a.StageStatus == 2);
            if (unlockInfo != null)
            {
                // The part of the stage id after the first underscore is parsed as a 1-based
                // number; for example, 45 becomes index 44, and 44 / 30 gives 1.
                var index = int.Parse(unlockInfo.StageId.Split('_')[1]) - 1;
                viewModel.RemoveLockStageCount = index / 30;//已解锁页面数-1
            }
            else
            {
                viewModel.RemoveLockStageCount = 0;
            }
        }

        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
        }

        public override void EnterSubVideoScreenCmd(VideoScreenViewModel viewModel, EnterSubVideoScreenCmdCommand arg)
        {
            base.EnterSubVideoScreenCmd(viewModel, arg);

            var center = menuService.GetMenuScreenViewModel(typeof(CenterScreenViewModel)) as CenterScreenViewModel;
            center.ChangeCurrentScreenType.OnNext(new ChangeCurrentScreenTypeCommand() { Argument = typeof(VideoSubScreenViewModel) });
            var subScreen = center.CenterScreens.FirstOrDefault(s => s.GetType() == typeof(VideoSubScreenViewModel)) as VideoSubScreenViewModel;
            // The sub screen's refresh returns early while its page number is negative, so the
            // number is set before the refresh command is pushed.
            subScreen.CureentStageNumber = arg.StageNumber;
            subScreen.RefreshScreenCmd.OnNext(new RefreshScreenCmdCommand());
        }
    }
}
