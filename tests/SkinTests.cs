// The role (bag) screen and its props, owning and equipping skins, a world's skin unlocked, the snail character in the
// menus and on the map, the skins' achievement and names, and the shop's skins granted at once.
using System.Collections.Generic;
using System.Linq;
using RenleDor.AEX;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AEX.Tests
{
    public class SkinTests
    {
        /// <summary>
        /// Looked up again on every access rather than cached, so it follows whichever role screen
        /// the current menu holds.
        /// </summary>
        static RoleScreenViewModel Role { get { return (RoleScreenViewModel)MenuService.Instance.GetCenterScreenSubScreen(typeof(RoleScreenViewModel)); } }

        /// <summary>
        /// Read through DataService.instance each time, so it points at the player data of the
        /// current boot.
        /// </summary>
        static UserCommonInfo Info { get { return DataService.instance.UserCommonInfo; } }

        /// <summary>
        /// Single throws when no item, or more than one, carries the id, so every lookup also
        /// checks that the collection holds that skin exactly once.
        /// </summary>
        static SnailSkinItemViewModel Item(int skinId) { return Role.SkinItemCollection.Single(i => i.SkinId == skinId); }

        // A player at the menu, its screens bound and started.
        static void BootToMenu()
        {
            GameWorld.BootToMenu();
            GameWorld.Step(5);
        }

        [Fact]
        public void The_role_screen_lists_every_skin_and_its_prop_buttons_use_a_kept_prop()
        {
            BootToMenu();
            // Eight skins are listed; skin 0 starts owned and equipped, and skin 1 starts locked.
            Assert.Equal(8, Role.SkinItemCollection.Count);
            Assert.True(Item(0).IsOwn && Item(0).IsSelect);
            Assert.False(Item(1).IsOwn);

            // One GB3 prop and a current stage are set before the prop states and the screen are
            // refreshed, so CanUseGB is read from this state.
            Info.GB3 = 1;
            Info.currentStageId = "level_040";
            CompoundManager.Instance.RefreshPropUseState();
            Role.ExecuteRefreshScreenCmd();
            Assert.True(Role.CanUseGB);
            var view = Object.FindObjectOfType<RoleScreenView>();
            view.UseProp2Button.onClick.Invoke();

            // Using the single kept prop takes its count from 1 to 0 in both the player data and
            // the screen, and marks the infinite prop as in use.
            Assert.Equal(0, Info.GB3);
            Assert.Equal(0, Role.GBCount);
            Assert.Equal(PropState.IsUsing, CompoundManager.Instance.InfinitePropState);
            Assert.True(Role.GBIsUsing);
            // The time left, from GBStartUseTime and the infinite prop's limit_time, must be above
            // zero, so the timer has just started.
            Assert.True(DataService.instance.GetRemainSecond(Info.GBStartUseTime, DataService.instance.GeneralInfo.GamePropsDic["infinite"]["limit_time"].ToObject<int>()) > 0);

            // The third button is expected to start nothing here: its start time stays "0" and the
            // explore prop is not marked in use.
            view.UseProp3Button.onClick.Invoke();
            Assert.Equal("0", Info.GCStartUseTime);
            Assert.NotEqual(PropState.IsUsing, CompoundManager.Instance.ExplorePropState);
        }
    
        [Fact]
        public void A_skin_is_owned_once_and_only_an_owned_skin_is_equipped_by_its_toggle()
        {
            BootToMenu();
            // The first grant of skin 1 returns true and a repeat returns false, so a skin is
            // owned only once.
            Assert.True(SnailSkinUIService.Instance.TryGetNewSnailSkin(1));
            Assert.False(SnailSkinUIService.Instance.TryGetNewSnailSkin(1));
            Assert.True(Item(1).IsOwn);
            Assert.Equal(1, Item(1).SortOrder);

            var toggles = Object.FindObjectsOfType<SnailSkinItemView>().ToDictionary(v => v.SnailSkinItem.SkinId, v => v.GetComponent<Toggle>());
            // Switching on the toggle of skin 2, which is not owned, leaves skin 0 equipped and
            // turns the toggle back off.
            toggles[2].isOn = true;
            Assert.Equal(0, Info.SnailSkin);
            Assert.False(toggles[2].isOn);

            // An owned skin's toggle equips it and moves the selection, and skin 0's toggle goes
            // off, so only one skin is selected at a time.
            toggles[1].isOn = true;
            Assert.Equal(1, Info.SnailSkin);
            Assert.True(Item(1).IsSelect);
            Assert.False(Item(0).IsSelect);
            Assert.False(toggles[0].isOn);
        }

        [Fact]
        public void Equipping_a_skin_changes_the_menus_character_and_the_maps_character()
        {
            BootToMenu();
            var character = GameWorld.Resolve<SkeletonCharacterViewModel>("CharacterGUIRoot");
            var map = (LevelSelectScreenViewModel)MapService.Instence.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel));
            // Skin 3 is granted first so the equip call acts on an owned skin.
            SnailSkinUIService.Instance.TryGetNewSnailSkin(3);

            SnailSkinUIService.Instance.ChangedCurrentEquipSkin(3);

            // The one equip call reaches the menu's character (its skin and the change-skin
            // animation flag), the map screen's character and the saved skin.
            Assert.Equal(3, character.SkinIndex);
            Assert.True(character.NeedPlayChangeSkinAnim);
            Assert.Equal(3, map.CharacterSkinId);
            Assert.Equal(3, Info.SnailSkin);
        }

        [Fact]
        public void A_screen_asks_for_the_character_in_its_place_wearing_the_players_skin()
        {
            BootToMenu();
            var character = GameWorld.Resolve<SkeletonCharacterViewModel>("CharacterGUIRoot");
            // Set straight on the player data, not through the skin service, so the character has
            // to read it when the screen asks for it.
            Info.SnailSkin = 2;

            var main = (MainScreenViewModel)MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel));
            main.ExecuteOpenSettingScreenCmd();

            // Opening settings from the main screen is expected to hold the character under
            // MainScreen, playing Escape.
            Assert.Equal("MainScreen", character.GUIHolderName);
            Assert.Equal("Escape", character.AnimationSequenceName);
            Assert.Equal(2, character.SkinIndex);
        }

        [Fact]
        public void When_a_new_world_is_open_at_the_start_its_skin_is_given_and_using_it_equips_it()
        {
            GameWorld.Boot(new Dictionary<string, int> { { "tutorial_passed", 1 } });
            // Waits only for the player data and the stage list, so the current stage is set
            // before the menu scene exists.
            GameWorld.StepUntil(() => DataService.instance.UserCommonInfo != null && DataService.instance.StageInfoList != null && DataService.instance.StageInfoList.Count > 0);
            Info.currentStageId = "level_031";
            GameWorld.StepUntil(() => GameWorld.Scenes.Contains("MenuScene"));
            GameWorld.Step(5);
            var screen = (GetStageSkinScreenViewModel)MenuService.Instance.GetMenuScreenViewModel(typeof(GetStageSkinScreenViewModel));

            // The call shows the skin screen with skin "1", grants that skin and clears the
            // waiting stage id to -1.
            MenuService.Instance.ShowUnLockNewStageAtStart();
            Assert.True(screen.IsActive);
            Assert.Equal("1", screen.GetSkinId);
            Assert.True(Item(1).IsOwn);
            Assert.Equal(-1, MenuService.Instance.GetUnLockNewStageID());

            Object.FindObjectOfType<GetStageSkinScreenView>().UseSkinButton.onClick.Invoke();
            GameWorld.Step(60);
            Assert.False(screen.IsActive);
            Assert.Equal(1, Info.SnailSkin);
        }

        [Fact]
        public void A_new_skin_counts_for_the_skin_achievement_and_a_new_language_names_the_skins_again()
        {
            BootToMenu();
            var values = new List<int>();
            // Collects the value of every set-value command for achievement a013 from here on.
            uFrameKernel.EventAggregator.GetEvent<Achievement_SetValueCommand>().Where(a => a.AchievementID == "a013").Subscribe(a => values.Add(a.Value));

            SnailSkinUIService.Instance.TryGetNewSnailSkin(5);
            Assert.Equal(new[] { 1 }, values);

            // The name is emptied first, so the check below passes only if the language command
            // writes it again.
            Item(5).SkinName = "";
            GameWorld.Publish(new ChangeCurrentLanguageCommand());
            Assert.Equal("LOC_Skin_5", Item(5).SkinName);
        }

        [Fact]
        public void The_all_skins_purchase_gives_every_shop_skin_once()
        {
            BootToMenu();
            // Shop skins are the shell_id values of the price table, with -1 rows left out.
            var shopSkins = DataService.instance.GeneralInfo.ShellPriceTable.Select(t => (int)t["shell_id"]).Where(id => id != -1).ToList();

            MenuService.Instance.GetShopAllSkin();
            // Called twice to show that a repeat grant adds no skin.
            MenuService.Instance.GetShopAllSkin();

            Assert.True(Info.OwnAllSanilSkin);
            foreach (var id in shopSkins) Assert.True(Item(id).IsOwn);
            // One owned entry per shop skin plus one for skin 0, owned from the start; with four
            // shop skins that makes five.
            Assert.Equal(1 + shopSkins.Count, Info.OwnSnailSkinIdArray.Count);
        }
    }
}
