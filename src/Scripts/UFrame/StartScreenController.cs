/*
 * Handles the start screen's buttons. Each override runs the base version first, then acts through
 * the injected services. Starting a game publishes the chosen props and skill, then runs the
 * leaderboard screen's play command. The record, lock-self and close buttons reach the record
 * player, the leaderboard or the main screen. Quitting goes down the same close-to-menu path.
 */
namespace RenleDor.AEX
{
    public class StartScreenController : StartScreenControllerBase
    {
        /// <summary>
        /// These fields are filled by uFrame's injection, not by the empty constructor, so they
        /// stay null until the container has run.
        /// </summary>
        [uFrame.IOC.Inject]
        public MenuService menuService;

        [uFrame.IOC.Inject]
        public DataService dataService;

        [uFrame.IOC.Inject]
        public LevelLoaderService levelLoaderService;

        public StartScreenController()
        {
        }

        /// <summary>
        /// The model is looked up through the menu service on every read. The as cast gives null
        /// when no leaderboard model comes back, and calls on it then throw.
        /// </summary>
        LeaderboardScreenViewModel Leaderboard
        {
            get { return menuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel; }
        }

        // The props and the skill chosen on the panel go into the level, then the leaderboard's play button starts it.
        public override void ClickStartGameButtonCmd(StartScreenViewModel viewModel)
        {
            base.ClickStartGameButtonCmd(viewModel);
            var skill = (MainObjectSkillType)viewModel.SelectSkill;
            // Both messages carry the same props and skill, and both are published before the play
            // command runs.
            Publish(new SetPropsWhenStartGame { PropA = viewModel.GAType, PropB = viewModel.GBType, PropC = viewModel.GCType, SkillType = skill });
            Publish(new RequestSetGameHudPropCommand { GAType = viewModel.GAType, GBType = viewModel.GBType, GCType = viewModel.GCType, SkillType = skill });
            Leaderboard.ExecuteClickPlayButtonCmd();
        }

        // The player's own best run of the level, played by the record system.
        public override void ClickPlayRecordCmd(StartScreenViewModel viewModel)
        {
            base.ClickPlayRecordCmd(viewModel);
            // SelectedLevelID is used as an index into StageInfoList. Only the first stat entry is
            // played, and an empty list does nothing.
            var stageInfo = dataService.StageInfoList[levelLoaderService.SelectedLevelID];
            if (stageInfo.UserStatInfoList.Count > 0)
            {
                RecordUIManager.Instance.PlaySelfRecord(stageInfo.StageId, typeof(LevelSelectScreenViewModel), typeof(LeaderboardScreenViewModel), stageInfo.UserStatInfoList[0]);
            }
        }

        public override void ClickScoreLockSelf(StartScreenViewModel viewModel)
        {
            base.ClickScoreLockSelf(viewModel);
            Leaderboard.ExecuteLeaderBoardLockSelf();
        }

        public override void ClickCloseToMenu(StartScreenViewModel viewModel)
        {
            base.ClickCloseToMenu(viewModel);
            Publish(new RequestMenuScreenCommand { ScreenType = typeof(MainScreenViewModel), IsFixed = true });
        }

        // The next skill the player owns, after them none.
        public override void ChangeSelectSkillCmd(StartScreenViewModel viewModel)
        {
            base.ChangeSelectSkillCmd(viewModel);
            var owned = dataService.UserCommonInfo.OwnSkillIdArray;
            // List Find returns the first match in list order, or the default when there is none.
            // With owned [2,5,7], 5 selected gives 7 and 7 selected gives 0. An unsorted list can
            // skip ids.
            var next = owned.Find(id => id > viewModel.SelectSkill);
            viewModel.SelectSkill = next > viewModel.SelectSkill ? next : 0;
        }

        public override void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.QuitScreenCmd(viewModel);
            (viewModel as StartScreenViewModel).ExecuteClickCloseToMenu();
        }
    }
}
