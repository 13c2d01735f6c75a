// The end of a played level: falling out of the world, the lose and win screens' choices, the next level.
using RenleDor.AEX;
using UniRx;
using UnityEngine;
using Xunit;

namespace AEX.Tests
{
    /// <summary>
    /// Most tests here end with Assert.Empty(GameWorld.Errors), so an error logged anywhere during
    /// the flow fails the test even when the visible state looks right.
    /// </summary>
    public class LevelEndTests
    {
        /// <summary>
        /// Data and Menu are resolved on every access instead of being stored, so they always point
        /// at the current DataService instance and the MenuService held by GameWorld.
        /// </summary>
        static DataService Data { get { return DataService.instance; } }

        static MenuService Menu { get { return GameWorld.Resolve<MenuService>(); } }

        // Level 31, past the tutorial levels, lost: the snail's ball leaves the world's edge.
        static GameViewModel LoseLevel31()
        {
            // StartLevel takes a zero-based index, so 30 is level 31.
            var game = Playing.StartLevel(30);
            Playing.BallMeets(Playing.View<WorldEdgeView>(), false);
            // 5 steps let the loss run through to the lose screen before the callers check it.
            GameWorld.Step(5);
            return game;
        }

        [Fact]
        public void The_snail_falling_out_of_the_world_loses_the_level_and_shows_the_lose_screen()
        {
            var game = LoseLevel31();

            // A loss leaves the state as Lost, marks the main object over, and makes the lose
            // screen the menu root's current screen.
            Assert.IsType<Lost>(game.GameFlowState);
            Assert.True(game.MainObject.is_over);
            Assert.Equal(typeof(LoseScreenViewModel), Menu.MenuRoot.CurrentScreenType);
            Assert.True(Playing.Screen<LoseScreenViewModel>().IsActive);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void In_a_tutorial_level_a_fall_restarts_the_level_at_once()
        {
            var game = Playing.StartLevel(0);
            // A line is drawn first, so the fall below happens during real play.
            Playing.DrawLine(new Vector2(-6f, 1f), new Vector2(4f, -1f));

            Playing.BallMeets(Playing.View<WorldEdgeView>(), false);
            GameWorld.Step(5);

            // Restarting at once leaves the game Running with restart_time 1 and step 0, and the
            // lose screen never appears.
            Assert.IsType<Running>(game.GameFlowState);
            Assert.Equal(1, game.restart_time);
            Assert.Equal(0, game.CurrentStep);
            Assert.False(game.MainObject.is_over);
            Assert.NotEqual(typeof(LoseScreenViewModel), Menu.MenuRoot.CurrentScreenType);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Retrying_from_the_lose_screen_spends_a_life_and_plays_the_level_again()
        {
            var game = LoseLevel31();

            Playing.View<LoseScreenView>().ReplayButton.onClick.Invoke();
            GameWorld.Step(5);

            Assert.IsType<Running>(game.GameFlowState);
            // Retrying leaves 13 lives, one fewer than the 14 left after going home in the next
            // test, so the retry itself costs a life.
            Assert.Equal(13, Data.UserCommonInfo.Physical);
            Assert.Equal(typeof(GameHudScreenViewModel), Menu.MenuRoot.CurrentScreenType);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Going_home_from_the_lose_screen_ends_the_game_and_shows_the_map_and_the_main_screen()
        {
            var game = LoseLevel31();

            Playing.View<LoseScreenView>().MainMenuButton.onClick.Invoke();
            // 40 steps, rather than 5, give the switch back to the map and main screen time to
            // finish.
            GameWorld.Step(40);

            Assert.IsType<Finished>(game.GameFlowState);
            Assert.Null(Playing.View<GameView>());
            Assert.Equal(typeof(MainScreenViewModel), Menu.MenuRoot.CurrentScreenType);
            Assert.Equal(typeof(LevelSelectScreenViewModel), GameWorld.Resolve<MapService>().MapRoot.CurrentScreenType);
            // Going home leaves 14 lives, one more than a retry does.
            Assert.Equal(14, Data.UserCommonInfo.Physical);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_win_reports_the_players_stars_to_the_platforms_leaderboard()
        {
            Playing.StartLevel(0);

            Playing.WinLevel();
            GameWorld.Step(5);

            // A three-star win on level 0 is reported as 3 under TOTAL_STAR.
            Assert.Equal(3, Social.Scores[PlayFabItemId.TOTAL_STAR]);
        }

        [Fact]
        public void Next_on_the_win_screen_opens_the_next_levels_start_panel_whose_play_starts_it()
        {
            Playing.StartLevel(0);
            Playing.WinLevel();
            TIIService.instance.SetKeyValue("ts1ex", true);

            Playing.View<WinScreenView>().NextButton.onClick.Invoke();
            GameWorld.Step(5);
            // Next selects index 1 and shows the start screen inside the leaderboard screen's
            // container.
            Assert.Equal(1, GameWorld.Resolve<LevelLoaderService>().SelectedLevelID);
            Assert.Equal(typeof(StartScreenViewModel), Playing.Screen<LeaderboardScreenViewModel>().CurrentScreenType);

            Playing.View<StartScreenView>().PlayButton.onClick.Invoke();
            GameWorld.Step(5);
            // Pressing play loads index 1, whose stage id is "level_002", so ids count from one
            // where indexes count from zero.
            Assert.Equal("level_002", Playing.Game.StageInfo.StageId);
            Assert.IsType<Running>(Playing.Game.GameFlowState);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Replay_on_the_win_screen_reopens_the_same_levels_start_panel_and_home_closes_it()
        {
            Playing.StartLevel(0);
            Playing.WinLevel();

            Playing.View<WinScreenView>().ReplayButton.onClick.Invoke();
            GameWorld.Step(5);
            // Replay keeps index 0 selected and reopens the same start panel.
            Assert.Equal(0, GameWorld.Resolve<LevelLoaderService>().SelectedLevelID);
            Assert.Equal(typeof(StartScreenViewModel), Playing.Screen<LeaderboardScreenViewModel>().CurrentScreenType);

            Playing.View<WinScreenView>().MainMenuButton.onClick.Invoke();
            GameWorld.Step(5);
            // Home closes the leaderboard screen that holds the panel.
            Assert.False(Playing.Screen<LeaderboardScreenViewModel>().IsActive);
            Assert.Empty(GameWorld.Errors);
        }

        // A best of one star: the second and third stars earn theirs (20 + 30), the first, already had, nothing.
        [Fact]
        public void A_three_star_win_earns_the_experience_of_each_star_beyond_the_levels_best()
        {
            // Booting to the menu first lets the test set the grade and best before the level
            // starts, and boot: false keeps those values.
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            Data.UserCommonInfo.LineLevel = 1;
            Data.StageInfoList[0].MaxStar = 1;
            Playing.StartLevel(0, boot: false);

            Playing.WinLevel();

            Assert.Equal(50, Data.UserCommonInfo.TotalExp);
            // 50 experience at grade 1 is not enough to move up a grade.
            Assert.Equal(1, Data.UserCommonInfo.LineLevel);
        }

        [Fact]
        public void Experience_carries_across_grades_unlocking_their_skills()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            Data.UserCommonInfo.LineLevel = 1;

            GameWorld.Publish(new AddExperience { Xp = 260 });

            // 260 experience from grade 1 ends at grade 3 with 10 left over, so the two grades'
            // thresholds add up to 250; reaching them also grants skill 1.
            Assert.Equal(3, Data.UserCommonInfo.LineLevel);
            Assert.Equal(10, Data.UserCommonInfo.TotalExp);
            Assert.Contains(1, Data.UserCommonInfo.OwnSkillIdArray);

            // At the top grade, experience enough for its threshold sets no new level.
            var levelsSet = 0;
            // The counter counts only commands sent after this subscription, so the leftover from
            // the first publish does not affect it.
            uFrame.Kernel.uFrameKernel.EventAggregator.GetEvent<PlayerSetLevelCommand>().Subscribe(_ => levelsSet++);
            Data.UserCommonInfo.LineLevel = 10;
            GameWorld.Publish(new AddExperience { Xp = 1000 });
            Assert.Equal(10, Data.UserCommonInfo.LineLevel);
            // Grade 10 stays at 10 and no set-level command is sent.
            Assert.Equal(0, levelsSet);
        }

        [Fact]
        public void A_win_that_levels_up_shows_the_level_up_screen_whose_close_gives_its_rewards()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            Data.UserCommonInfo.LineLevel = 1;
            // Starting at 140 experience at grade 1, the win's stars cross into grade 2.
            Data.UserCommonInfo.TotalExp = 140;
            Playing.StartLevel(0, boot: false);
            int diamonds = Data.UserCommonInfo.Diamond, lives = Data.UserCommonInfo.Physical;

            Playing.WinLevel();
            var levelUp = Playing.Screen<LevelUpScreenViewModel>();
            // The test steps until the level-up screen opens, because its timing depends on the
            // win flow.
            GameWorld.StepUntil(() => levelUp.IsActive);
            Assert.Equal(2, levelUp.CurrentLevel);
            Assert.Equal(2, Data.UserCommonInfo.LineLevel);
            GameWorld.Step(60 * 4);
            // After 240 steps a mouse press closes the screen, and the rewards must match the
            // DiamondAdd and HeartAdd it showed.
            Input.PressMouseButton();
            GameWorld.Step(60);

            Assert.False(levelUp.IsActive);
            Assert.Equal(diamonds + levelUp.DiamondAdd, Data.UserCommonInfo.Diamond);
            Assert.Equal(lives + levelUp.HeartAdd, Data.UserCommonInfo.Physical);
            Assert.Equal(typeof(LeaderboardScreenViewModel), Menu.MenuRoot.CurrentScreenType);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Three_stars_on_a_box_level_bring_its_box_to_the_player()
        {
            var game = Playing.StartLevel(4);
            // The chest count is taken after the start, so only the win's chest is counted.
            int boxes = TaskManager.Instance.data.treasureChestsItems.Count;

            Playing.WinLevel();
            // 240 steps let the chest be added after the win.
            GameWorld.Step(60 * 4);

            Assert.True(game.got_a_stage_tc);
            Assert.Equal(boxes + 1, TaskManager.Instance.data.treasureChestsItems.Count);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_win_screens_record_reward_gives_the_share_tickets()
        {
            Playing.StartLevel(0);
            Playing.WinLevel();
            int tickets = Data.UserCommonInfo.GA3;

            // Claiming the record reward adds the MiscTable amount read from ShareGetTicketsCount
            // "v0" to GA3 and sets HaveGetShareReward.
            Playing.Screen<LeaderboardScreenViewModel>().WinScreen.ExecuteGetRecordRewardCmd();

            Assert.Equal(tickets + Data.GeneralInfo.MiscTable["ShareGetTicketsCount"]["v0"].ToObject<int>(), Data.UserCommonInfo.GA3);
            Assert.True(Playing.Screen<LeaderboardScreenViewModel>().WinScreen.HaveGetShareReward.Value);
        }

        [Fact]
        public void The_pre_tutorial_levels_follow_one_another_and_the_last_unlocks_level_one_and_flies_the_tutorial_box()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            // the map's tutorial button
            Playing.View<LevelSelectScreenView>().TutorialNode.GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
            // The level manager root is resolved by its name.
            var root = GameWorld.Resolve<LevelManagerViewModel>("LevelManagerRoot");
            Assert.True(Playing.Game.IsPreTutorialLevel);

            // Level ids 0 to 5 run in order: 120 steps let each one start, reaching the target
            // finishes it, and 60 more steps advance to the next.
            for (int level = 0; level < 6; level++)
            {
                Assert.Equal(level, root.CurrentLevel.Id);
                GameWorld.Step(120);
                Playing.BallMeets(Playing.View<TargetObjectView>());
                Assert.IsType<Finished>(Playing.Game.GameFlowState);
                GameWorld.Step(60);
            }
            // An extra 60 steps let the last level's exit to the map finish.
            GameWorld.Step(60);

            // Stage 0's status becomes 1, the HUD's progress reads 6, and the map shows level
            // select with no game view left.
            Assert.Equal(1, Data.StageInfoList[0].StageStatus);
            Assert.Equal(6, Playing.Screen<GameHudScreenViewModel>().LevelProgress);
            Assert.Equal(typeof(LevelSelectScreenViewModel), GameWorld.Resolve<MapService>().MapRoot.CurrentScreenType);
            Assert.Null(Playing.View<GameView>());
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Watching_the_won_run_from_the_win_screen_hands_it_to_the_record_system()
        {
            Playing.StartLevel(0);
            Playing.WinLevel();
            // 60 steps let the win screen settle before its watch button is pressed.
            GameWorld.Step(60);

            Playing.View<WinScreenView>().WatchRecordButton.onClick.Invoke();
            GameWorld.Step(60);

            // Watching the run makes the record HUD the menu root's current screen.
            Assert.Equal(typeof(RecordHudScreenViewModel), Menu.MenuRoot.CurrentScreenType);
        }
    }
}
