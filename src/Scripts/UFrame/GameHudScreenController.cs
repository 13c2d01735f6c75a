using System;
using Newtonsoft.Json.Linq;
using UniRx;

namespace RenleDor.AEX
{
    public class GameHudScreenController : GameHudScreenControllerBase
    {
        [uFrame.IOC.Inject]
        public DataService dataService;

        [uFrame.IOC.Inject]
        public MenuService menuService;

        [uFrame.IOC.Inject]
        public RecordPlayService recordPlayService;

        public GameHudScreenController()
        {
        }

        // Seconds left of the infinite lives prop.
        int GBRemainSecond()
        {
            return dataService.GetRemainSecond(dataService.UserCommonInfo.GBStartUseTime, dataService.GeneralInfo.GamePropsDic["infinite"]["limit_time"].Value<int>());
        }

        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
            InitFromGameControllerCmd(viewModel as GameHudScreenViewModel);
        }

        // The HUD of the level being played: its kind, the pause button, the lives or their infinite time.
        public override void InitFromGameControllerCmd(GameHudScreenViewModel viewModel)
        {
            base.InitFromGameControllerCmd(viewModel);
            var game = GameController.GetGame();
            viewModel.IsTutorialLevel = game.IsTutorialLevel;
            viewModel.ShowPauseButton = !game.IsPreTutorialLevel;
            viewModel.ShowLevelProgress = game.IsPreTutorialLevel;
            viewModel.HaveTutorialBox = game.IsPreTutorialLevel && !TutorialTC.My.IsAlreadyGet();
            viewModel.GBRemainTime = GBRemainSecond();
            viewModel.HeartCount = dataService.UserCommonInfo.Physical;
        }

        public override void GameHudPauseCmd(GameHudScreenViewModel viewModel)
        {
            base.GameHudPauseCmd(viewModel);
            Publish(new RequestMenuScreenCommand { ScreenType = typeof(PauseScreenViewModel) });
            Publish(new RequestPauseGameCommand());
        }

        // Playing the level again: free in a tutorial level and under infinite lives, else a life, as the lose screen's retry;
        // with no life left the lives screen opens instead.
        public override void GameHudReplayCmd(GameHudScreenViewModel viewModel, Action arg)
        {
            base.GameHudReplayCmd(viewModel, arg);
            var game = GameController.GetGame();
            if (!game.IsTutorialLevel && GBRemainSecond() <= 0)
            {
                if (dataService.UserCommonInfo.Physical <= 0)
                {
                    menuService.GetMenuScreenViewModel(typeof(PhysicalInteractionScreenViewModel)).IsActive = true;
                    return;
                }
                Publish(new RequestCpCountChangeCommand { Count = -1 });
                Publish(new ConsumePropsCommand { propToConsume = PropItem.Life, propAmount = 1 });
                Publish(new D_Save());
            }
            game.ExecuteRestartGame();
            if (arg != null)
            {
                arg();
            }
        }

        // The level's own tutorial run, played by the record system for the level's number; once it plays the record HUD shows it (as DataService.StartStageTutorial).
        public override void PlayTutorialRerecordCmd(GameHudScreenViewModel viewModel)
        {
            base.PlayTutorialRerecordCmd(viewModel);
            var game = GameController.GetGame();
            (menuService.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)) as RecordHudScreenViewModel).LevelNum = RecordService.ToRecordStageId(game.StageInfo.StageId);
            Publish(new RequestMenuScreenCommand { ScreenType = typeof(RecordHudScreenViewModel) });
            game.ExecuteReplayMode(false);
            Publish(new RP_PlayForTutorial
            {
                StageId = game.StageInfo.StageId,
                AssetBundleId = game.IsPreTutorialLevel ? "tutorialstagereplay" : null,
                RequestMark = recordPlayService.recordRequestMark,
                Callback = s =>
                {
                    if (s == RP_CommandStatus.PlayStart) Publish(new RefreshScreenCommand());
                }
            });
        }
    }
}
