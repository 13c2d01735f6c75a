// The game HUD and the pause screen of a played level: pause, resume, restart, quit, sound and effects, the HUD's replay.
using RenleDor.AEX;
using UniRx;
using UnityEngine;
using Xunit;

namespace AEX.Tests
{
    public class PauseAndHudTests
    {
        /// <summary>
        /// Resolved from GameWorld on each read, so the class holds no MenuService of its own
        /// between tests.
        /// </summary>
        static MenuService Menu { get { return GameWorld.Resolve<MenuService>(); } }

        /// <summary>
        /// Starts the level with the given snail skill, clicks the HUD's pause button and steps
        /// five frames before handing back the started game, so callers assert on the state those
        /// frames leave.
        /// </summary>
        static GameViewModel PauseLevel(int levelId, MainObjectSkillType skill = MainObjectSkillType.None)
        {
            var game = Playing.StartLevel(levelId, skill: skill);
            Playing.View<GameHudScreenView>().PauseButton.onClick.Invoke();
            GameWorld.Step(5);
            return game;
        }

        // After a tutorial level left for the map, the next level's HUD shows its own kind.
        [Fact]
        public void The_hud_shows_the_levels_kind_and_the_players_lives()
        {
            // Level 12 is paused and left through the pause screen's menu button before level 40
            // is started without a new boot, so the HUD is checked on a level that follows another
            // one in the same session.
            PauseLevel(12);
            Playing.View<PauseScreenView>().MenuButton.onClick.Invoke();
            GameWorld.Step(40);
            var game = Playing.StartLevel(40, boot: false);
            var hud = Playing.Screen<GameHudScreenViewModel>();

            Assert.True(hud.IsActive);
            Assert.False(hud.IsTutorialLevel);
            Assert.True(hud.ShowPauseButton);
            Assert.True(Playing.View<GameHudScreenView>().StepButton.activeSelf);
            // The heart count is the user's Physical value, read from DataService and not from the
            // game.
            Assert.Equal(DataService.instance.UserCommonInfo.Physical, hud.HeartCount);
            // The step text is the sum of the level's own and extra remaining steps, e.g. 5 own
            // and 1 extra show "6".
            Assert.Equal((game.RemainStep + game.RemainExtraStep).ToString(), Playing.View<GameHudDataView>().StepInfoText.text);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_pause_button_pauses_the_game_and_stops_its_time_under_the_pause_screen()
        {
            var game = PauseLevel(0);

            Assert.IsType<Paused>(game.GameFlowState);
            // Unity stops scaled time at a time scale of 0, so physics and timed effects hold
            // while the pause screen is up.
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(typeof(PauseScreenViewModel), Menu.MenuRoot.CurrentScreenType);
            Assert.True(Playing.Screen<PauseScreenViewModel>().IsActive);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_back_key_in_play_pauses_the_game()
        {
            var game = Playing.StartLevel(30);

            // Unity reports the Android back button as KeyCode.Escape, so this simulated key press
            // stands for the back key.
            Input.PressKey(KeyCode.Escape);
            GameWorld.Step(5);

            Assert.IsType<Paused>(game.GameFlowState);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Resume_brings_back_the_hud_and_the_running_game_of_a_skill_snail()
        {
            var game = PauseLevel(30, MainObjectSkillType.MoveForward);

            Playing.View<PauseScreenView>().ResumeButton.onClick.Invoke();
            GameWorld.Step(40);

            Assert.IsType<Running>(game.GameFlowState);
            // Resuming restores the time scale to 1, undoing the 0 that pausing set.
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(typeof(GameHudScreenViewModel), Menu.MenuRoot.CurrentScreenType);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Replay_from_pause_ends_the_game_and_builds_the_level_afresh()
        {
            var game = PauseLevel(0);

            Playing.View<PauseScreenView>().ReplayButton.onClick.Invoke();
            GameWorld.Step(5);

            // Replay finishes the old game and puts a new game object in Playing.Game, which is
            // running on the same stage: level id 0 is stage "level_001".
            Assert.IsType<Finished>(game.GameFlowState);
            Assert.NotSame(game, Playing.Game);
            Assert.IsType<Running>(Playing.Game.GameFlowState);
            Assert.Equal("level_001", Playing.Game.StageInfo.StageId);
            Assert.Equal(typeof(GameHudScreenViewModel), Menu.MenuRoot.CurrentScreenType);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Quitting_from_pause_ends_the_game_for_the_map_and_the_main_screen()
        {
            var game = PauseLevel(30);

            Playing.View<PauseScreenView>().MenuButton.onClick.Invoke();
            GameWorld.Step(40);

            Assert.IsType<Finished>(game.GameFlowState);
            // Quitting moves each of the two roots to a different screen: the menu root to the
            // main screen and the map root to level select.
            Assert.Equal(typeof(MainScreenViewModel), Menu.MenuRoot.CurrentScreenType);
            Assert.Equal(typeof(LevelSelectScreenViewModel), GameWorld.Resolve<MapService>().MapRoot.CurrentScreenType);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_pause_screens_toggles_mute_the_music_and_the_effects_and_are_kept()
        {
            PauseLevel(0);
            var pause = Playing.View<PauseScreenView>();

            // Setting isOn on a Unity Toggle raises its onValueChanged when the value changes, so
            // the mute takes effect with no frame stepped.
            pause.SoundToggle.isOn = false;
            pause.EffectToggle.isOn = false;

            Assert.True(DarkTonic.MasterAudio.MasterAudio.PlaylistMuted);
            Assert.Contains("SFX", DarkTonic.MasterAudio.MasterAudio.MutedBuses);
            // The default "True" passed to GetString makes the check fail if the key was never
            // written.
            Assert.Equal("False", PlayerPrefs.GetString("Sound", "True"));
            Assert.Equal("False", PlayerPrefs.GetString("Effect", "True"));
            // Only the music toggle is switched back; the effects bus stays muted here.
            pause.SoundToggle.isOn = true;
            Assert.False(DarkTonic.MasterAudio.MasterAudio.PlaylistMuted);
        }

        [Fact]
        public void The_huds_replay_button_restarts_the_level_of_a_skill_snail_for_a_life()
        {
            var game = Playing.StartLevel(30, skill: MainObjectSkillType.MoveForward);
            // A line is drawn first so there is a step for the replay to reset.
            Playing.DrawLine(new Vector2(-6f, 1f), new Vector2(4f, -1f));

            Playing.View<GameHudScreenView>().ReplayButton.onClick.Invoke();
            GameWorld.Step(5);

            Assert.IsType<Running>(game.GameFlowState);
            Assert.Equal(1, game.restart_time);
            Assert.Equal(0, game.CurrentStep);
            // The start panel left 14 lives, and the HUD's replay takes one more, giving 13.
            Assert.Equal(13, DataService.instance.UserCommonInfo.Physical);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_tip_sent_to_the_hud_is_written_on_it_and_the_replay_button_pointed_at()
        {
            Playing.StartLevel(0);
            var hud = Playing.View<GameHudScreenView>();

            // Both commands are published with no frame stepped, so the text and the finger must
            // be bound at once.
            GameWorld.Publish(new SetTiiTextCommand { Argument = "Draw a line to the stone" });
            GameWorld.Publish(new ShowReplayButtonCommand { Argument = true });

            Assert.Equal("Draw a line to the stone", Playing.Screen<GameHudScreenViewModel>().TiiDescribe);
            Assert.Equal("Draw a line to the stone", hud.TiiText.text);
            Assert.True(hud.TextBG.activeSelf);
            Assert.True(hud.RecordButtonFinger.activeSelf);
        }

        [Fact]
        public void The_restart_screens_restart_plays_the_level_again_under_the_hud()
        {
            var game = Playing.StartLevel(0);
            Playing.DrawLine(new Vector2(-6f, 1f), new Vector2(4f, -1f));
            // The restart screen is opened by setting its IsActive directly, without going through
            // a lost level.
            Playing.Screen<RestartScreenViewModel>().IsActive = true;

            Playing.View<RestartScreenView>().RestartButton.onClick.Invoke();
            GameWorld.Step(5);

            Assert.False(Playing.Screen<RestartScreenViewModel>().IsActive);
            Assert.Equal(1, game.restart_time);
            Assert.Equal(0, game.CurrentStep);
            Assert.Equal(typeof(GameHudScreenViewModel), Menu.MenuRoot.CurrentScreenType);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void A_won_level_sends_its_stars_from_the_hud_to_the_win_panel()
        {
            Playing.StartLevel(0);
            int flights = 0;
            // Each FlyStarCmd emission raises the counter, so flights counts how often the HUD was
            // told to fly stars.
            Playing.Screen<GameHudScreenViewModel>().FlyStarCmd.Subscribe(_ => flights++);

            Playing.WinLevel();

            // A three-star win raises the command once, not once per star, while StarCount still
            // reaches 3.
            Assert.Equal(1, flights);
            Assert.Equal(3, Playing.Screen<GameHudScreenViewModel>().StarCount);
        }
    }
}
