// Playing a level (issue 9) and starting it from the start panel: the level built from its data, drawing, the snail, the end.
using System.Linq;
using RenleDor.AEX;
using UnityEngine;
using Xunit;

namespace AEX.Tests
{
    public class PlayTests
    {
        static DataService Data { get { return DataService.instance; } }

        [Fact]
        public void The_start_panels_play_button_spends_a_life_and_builds_the_level_under_the_game_hud()
        {
            var game = Playing.StartLevel(0);
            GameWorld.Step(5);

            Assert.Equal(14, Data.UserCommonInfo.Physical);
            Assert.Equal(typeof(GameHudScreenViewModel), GameWorld.Resolve<MenuService>().MenuRoot.CurrentScreenType);
            Assert.Equal(typeof(GamePlayScreenViewModel), GameWorld.Resolve<MapService>().MapRoot.CurrentScreenType);
            Assert.IsType<Running>(game.GameFlowState);
            Assert.Equal("level_001", game.StageInfo.StageId);
            Assert.Single(game.Targets);
            Assert.Equal(3, game.Collectables.Count);
            Assert.Equal(new Vector3(-6f, 3f, 0f), Playing.View<MainObjectView>().transform.position);
            Assert.NotNull(GameObject.Find("WorldObjectsContainer/GizmoWood"));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void With_no_life_left_the_play_button_starts_nothing()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
            Data.UserCommonInfo.Physical = 0;
            Playing.OpenStartPanel(0);

            Playing.View<StartScreenView>().PlayButton.onClick.Invoke();
            GameWorld.Step(5);

            Assert.Null(Playing.View<GameView>());
            Assert.NotEqual(typeof(GameHudScreenViewModel), GameWorld.Resolve<MenuService>().MenuRoot.CurrentScreenType);
            Assert.Equal(0, Data.UserCommonInfo.Physical);
        }

        [Fact]
        public void Drawing_a_free_line_makes_a_live_line_path_counts_a_step_and_readies_the_next_path()
        {
            var game = Playing.StartLevel(0);

            Playing.DrawLine(new Vector2(-6f, 1f), new Vector2(4f, -1f));

            var path = game.PlayerGenerateds.First();
            Assert.IsType<Live>(path.State);
            Assert.Equal(PathObjectType.Line, path.PathObjectType);
            Assert.Equal(1, game.CurrentStep);
            Assert.Equal(2, game.RemainStep);
            Assert.IsType<Dead>(game.PlayerGenerateds.Last().State);
            Assert.NotNull(Physics2D.OverlapPoint(new Vector2(-1f, 0f)));
            Assert.Empty(GameWorld.Errors);
        }
    
        [Fact]
        public void A_star_the_snail_meets_is_picked_up_counted_and_flown_to_the_hud()
        {
            var game = Playing.StartLevel(0);
            var stars = Object.FindObjectsOfType<CollectableObjectView>();

            Playing.BallMeets(stars[0]);
            Playing.BallMeets(stars[1]);

            Assert.Equal(2, game.CurrentStar);
            Assert.Single(game.Collectables);
            GameWorld.Step(150);
            Assert.Equal(2, Playing.Screen<GameHudScreenViewModel>().StarCount);
            Assert.False(stars[0].gameObject.activeSelf);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_snail_reaching_the_target_wins_the_level_into_the_collecting_game()
        {
            var game = Playing.StartLevel(0);

            Playing.BallMeets(Playing.View<TargetObjectView>());

            Assert.Empty(game.Targets);
            Assert.IsType<CollectingGame>(game.GameFlowState);
            Assert.True(game.MainObject.is_over);
            Assert.Equal(1, game.FeverLevel);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_collecting_game_sprays_the_gains_a_tap_flies_them_home_and_their_coins_and_power_are_kept()
        {
            var game = Playing.StartLevel(0);
            int gold = Data.UserCommonInfo.Gold;
            Playing.BallMeets(Playing.View<TargetObjectView>());
            GameWorld.StepUntil(() => game.gainobjects_begin_auto_fly);
            Assert.Equal(game.LootKeyList.Count, game.GainObjects.Count);

            Playing.Tap(Playing.View<GainObjectView>().transform.position);
            GameWorld.StepUntil(() => game.GameFlowState is Won);
            GameWorld.Step(30);

            Assert.Empty(game.GainObjects);
            Assert.True(game.Gains.GainCoins > 0);
            Assert.Equal(gold + game.Gains.GainCoins, Data.UserCommonInfo.Gold);
            Assert.Equal(game.Gains.GainPropBPower, Data.UserCommonInfo.GBPower);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_won_level_scores_keeps_its_best_run_unlocks_the_next_and_shows_the_win_screen()
        {
            var game = Playing.StartLevel(0);

            Playing.WinLevel();

            var best = Data.StageInfoList[0].UserStatInfoList[0];
            Assert.Equal(3, Data.StageInfoList[0].MaxStar);
            Assert.Equal(game.gameStatistics.total_score, best.CurrentScore);
            Assert.True(best.CurrentScore > 0);
            Assert.Equal(1, Data.StageInfoList[1].StageStatus);
            var board = Playing.Screen<LeaderboardScreenViewModel>();
            Assert.Equal(typeof(WinScreenViewModel), board.CurrentScreenType);
            Assert.True(board.WinScreen.IsActive);
            Assert.Equal(3, board.WinScreen.GameStar);
            Assert.Equal(best.CurrentScore, board.WinScreen.GameScore);
            Assert.Empty(GameWorld.Errors);
        }
    }
}
