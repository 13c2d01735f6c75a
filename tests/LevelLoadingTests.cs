// The level system from the start: the level-design data loads once the kernel has loaded, a level is selected and loaded.
using System.IO;
using System.Linq;
using RenleDor.AEX;
using uFrame.Kernel;
using UniRx;
using Xunit;

namespace AEX.Tests
{
    public class LevelLoadingTests
    {
        /// <summary>
        /// Three frames after boot are enough here for the level-design data to finish loading; the
        /// tests read initGDE_finished and the level list only after them.
        /// </summary>
        private static LevelLoaderService BootAndLoadLevelData()
        {
            GameWorld.Boot();
            GameWorld.Step(3);
            return GameWorld.Resolve<LevelLoaderService>();
        }

        [Fact]
        public void At_start_the_level_design_data_loads_every_level_of_the_data_file()
        {
            var loader = BootAndLoadLevelData();
            var root = GameWorld.Resolve<LevelManagerViewModel>("LevelManagerRoot");

            Assert.True(loader.initGDE_finished.Value);
            Assert.Equal("Server Level Loaded", root.ServerLevelLoadStatus);
            // The file holds 120 levels: id n goes with scene number n + 1, zero-padded to three
            // digits, so id 0 is Level_001 and id 119 is Level_120.
            Assert.Equal(Enumerable.Range(1, 120).Select(n => "Level_" + n.ToString("D3")), loader.Levels.ConvertAll(level => level.LevelScene));
            Assert.Equal(Enumerable.Range(0, 120), loader.Levels.ConvertAll(level => level.Id));
        }

        [Fact]
        public void The_scene_flow_asks_for_the_level_data_once_and_again_only_after_it_is_reset()
        {
            BootAndLoadLevelData();
            var requests = 0;
            // The counter subscribes only after boot, so it misses the request boot itself made.
            uFrameKernel.EventAggregator.GetEvent<RequestDesignerLevelDataCommand>().Subscribe(_ => requests++);

            // A second KernelLoadedEvent asks for nothing while the scene flow still counts the
            // data as requested.
            GameWorld.Publish(new KernelLoadedEvent());
            Assert.Equal(0, requests);

            // After the reset, the next KernelLoadedEvent asks exactly once.
            GameWorld.Resolve<SceneFlowService>().ResetSceneFlowService();
            GameWorld.Publish(new KernelLoadedEvent());
            Assert.Equal(1, requests);
        }

        [Fact]
        public void Submitting_a_selected_level_sets_its_id_and_type()
        {
            var loader = BootAndLoadLevelData();

            // The submitted id and type are stored on the loader as soon as the event is
            // published.
            GameWorld.Publish(new SubmitSelectedLevelID { SelectedLevelID = 2, SelectedLevelType = LevelType.Tutorial });

            Assert.Equal(2, loader.SelectedLevelID);
            Assert.Equal(LevelType.Tutorial, loader.SelectedLevelType);
        }

        [Fact]
        public void Loading_the_current_level_sets_the_level_managers_current_level_from_the_data()
        {
            BootAndLoadLevelData();
            var root = GameWorld.Resolve<LevelManagerViewModel>("LevelManagerRoot");

            GameWorld.Publish(new SubmitSelectedLevelID { SelectedLevelID = 1, SelectedLevelType = LevelType.Standard });
            GameWorld.Publish(new RequestLoadCurrentLevelCommand());

            Assert.Equal(1, root.CurrentLevel.Id);
            // Id 1 of type Standard is read from the data: scene Level_002, not a tutorial.
            Assert.Equal("Level_002", root.CurrentLevel.LevelScene);
            Assert.False(root.CurrentLevel.IsTutorial);
        }

        [Fact]
        public void A_tutorial_level_is_made_from_the_selected_id_not_read_from_the_data()
        {
            BootAndLoadLevelData();
            var root = GameWorld.Resolve<LevelManagerViewModel>("LevelManagerRoot");

            GameWorld.Publish(new SubmitSelectedLevelID { SelectedLevelID = 7, SelectedLevelType = LevelType.Tutorial });
            GameWorld.Publish(new RequestLoadCurrentLevelCommand());

            Assert.Equal(7, root.CurrentLevel.Id);
            Assert.True(root.CurrentLevel.IsTutorial);
            // A tutorial level carries the selected id 7 and no scene name, since it is made from
            // the id and not looked up in the data.
            Assert.Null(root.CurrentLevel.LevelScene);
        }

        [Fact]
        public void Loading_the_next_level_moves_to_the_next_id_and_past_the_last_level_finds_none()
        {
            var loader = BootAndLoadLevelData();
            var root = GameWorld.Resolve<LevelManagerViewModel>("LevelManagerRoot");
            GameWorld.Publish(new SubmitSelectedLevelID { SelectedLevelID = 118, SelectedLevelType = LevelType.Standard });

            // From 118, the next id is 119, the last level, whose scene is Level_120.
            GameWorld.Publish(new RequestLoadNextLevelCommand());
            GameWorld.Publish(new RequestLoadCurrentLevelCommand());
            Assert.Equal(119, loader.SelectedLevelID);
            Assert.Equal("Level_120", root.CurrentLevel.LevelScene);

            // The id still moves on to 120, but no level has that id, so the current level becomes
            // null.
            GameWorld.Publish(new RequestLoadNextLevelCommand());
            GameWorld.Publish(new RequestLoadCurrentLevelCommand());
            Assert.Equal(120, loader.SelectedLevelID);
            Assert.Null(root.CurrentLevel);
        }

        [Fact]
        public void A_broken_level_data_file_leaves_no_levels_and_says_so()
        {
            // The first LevelDesignData.json found under the test output's GameData folder is
            // overwritten; the finally block writes the kept text back, so later tests load the
            // real data.
            var dataFile = Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "GameData"), "LevelDesignData.json", SearchOption.AllDirectories)[0];
            var kept = File.ReadAllText(dataFile);
            try
            {
                // Text that is not JSON makes loading fail.
                File.WriteAllText(dataFile, "{ not json");
                var loader = BootAndLoadLevelData();
                var root = GameWorld.Resolve<LevelManagerViewModel>("LevelManagerRoot");

                Assert.Equal("Error Initializing!", root.ServerLevelLoadStatus);
                Assert.Empty(loader.Levels);
                // On that failure the status reads "Error Initializing!", the list is empty, and
                // initGDE_finished still turns true.
                Assert.True(loader.initGDE_finished.Value);
            }
            finally
            {
                File.WriteAllText(dataFile, kept);
            }
        }
    }
}
