// The menu and the level-select map from the start: MenuScene's and MapScene's views placed, the menu started, navigation.
using System.Collections.Generic;
using System.Linq;
using RenleDor.AEX;
using UnityEngine;
using Xunit;

namespace AEX.Tests
{
    public class MenuTests
    {
        static MenuRootViewModel MenuRoot { get { return GameWorld.Resolve<MenuRootViewModel>("MenuRoot"); } }

        static T Screen<T>() where T : MenuCommonScreenViewModel { return (T)MenuService.Instance.GetMenuScreenViewModel(typeof(T)); }

        // A player past the tutorial, the menu started; returning: one who has had the tutorial chest, whom no guide holds.
        static void BootMenu(bool returning = false)
        {
            GameWorld.BootToMenu(returning ? new Dictionary<string, string> { { MiscUserDataManager.key, "{\"TutorialTCAlreadyGet\":1}" } } : null);
            GameWorld.StepUntil(() => MenuService.Instance.GameStartComplete && MenuRoot.CurrentScreenType == typeof(MainScreenViewModel));
            GameWorld.Step(5);
        }

        [Fact]
        public void At_start_the_menu_binds_its_screens_and_shows_the_main_screen_with_the_snail_on_the_map()
        {
            BootMenu();

            Assert.Equal(28, MenuRoot.Screens.Count);
            Assert.Equal(6, Screen<CenterScreenViewModel>().CenterScreens.Count);
            Assert.True(Screen<MainScreenViewModel>().IsActive);
            Assert.Equal(2, MenuService.Instance.startup_count_flag);
            Assert.NotEqual(Vector3.zero, ((LevelSelectScreenViewModel)MapService.Instence.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel))).CharacterPosition);
            Assert.Empty(GameWorld.Errors);
        }

        static T View<T>() where T : Component { return Object.FindObjectOfType<T>(); }

        [Fact]
        public void The_main_screens_buttons_open_their_screens_and_the_back_key_closes_the_top_one()
        {
            BootMenu();
            var main = View<MainScreenView>();

            main.SettingButton.onClick.Invoke();
            GameWorld.Step();
            Assert.True(Screen<SettingScreenViewModel>().IsActive);
            Assert.False(Screen<MainScreenViewModel>().IsActive && !Screen<MainScreenViewModel>().IsFixed);

            main.AchievementButton.onClick.Invoke();
            GameWorld.Step();
            Assert.True(Screen<AchievementScreenViewModel>().IsActive);
            Assert.False(Screen<SettingScreenViewModel>().IsActive);
            Input.PressKey(KeyCode.Escape);
            GameWorld.Step();
            Assert.True(Screen<AchievementScreenViewModel>().IsActive);   // not before its view lets the screen receive events
            GameWorld.Step(60);
            Input.PressKey(KeyCode.Escape);
            GameWorld.Step(2);
            Assert.False(Screen<AchievementScreenViewModel>().IsActive);

            main.PhysicalInteractionButton.onClick.Invoke();
            GameWorld.Step();
            Assert.True(Screen<PhysicalInteractionScreenViewModel>().IsActive);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_back_key_on_the_main_screen_asks_to_quit_and_the_ensure_screen_quits_or_stays()
        {
            BootMenu(returning: true);
            GameWorld.Step(60);

            Input.PressKey(KeyCode.Escape);
            GameWorld.Step(2);
            var ensure = Screen<EnsureScreenViewModel>();
            Assert.True(ensure.IsActive);
            View<EnsureScreenView>().notSureButton.onClick.Invoke();
            Assert.False(ensure.IsActive);
            Assert.False(Application.isQuitting);

            Input.PressKey(KeyCode.Escape);
            GameWorld.Step(2);
            View<EnsureScreenView>().enSureButton.onClick.Invoke();
            Assert.True(Application.isQuitting);
        }
    }
}
