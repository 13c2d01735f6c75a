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
    }
}
