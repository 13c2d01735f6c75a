// The menu and the level-select map from the start: MenuScene's and MapScene's views placed, the menu started, navigation.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using RenleDor.AEX;
using UnityEngine;
using Xunit;

namespace AEX.Tests
{
    /// <summary>
    /// The tests boot through GameWorld.BootToMenu, which marks the tutorial and every TII section
    /// done; a returning player additionally has server user data that marks the tutorial chest as
    /// taken.
    /// </summary>
    public class MenuTests
    {
        static MenuRootViewModel MenuRoot { get { return GameWorld.Resolve<MenuRootViewModel>("MenuRoot"); } }

        /// <summary>
        /// The screen view model is fetched by type from MenuService and cast hard, so a wrong
        /// registration throws InvalidCastException.
        /// </summary>
        static T Screen<T>() where T : MenuCommonScreenViewModel { return (T)MenuService.Instance.GetMenuScreenViewModel(typeof(T)); }

        // A player past the tutorial, the menu started; returning: one who has had the tutorial chest, whom no guide holds.
        static void BootMenu(bool returning = false)
        {
            // The returning player's server data holds a JSON string under MiscUserDataManager.key
            // with TutorialTCAlreadyGet set to 1; with null, BootToMenu skips the sign-in and the
            // seeding altogether.
            GameWorld.BootToMenu(returning ? new Dictionary<string, string> { { MiscUserDataManager.key, "{\"TutorialTCAlreadyGet\":1}" } } : null);
            GameWorld.Step(5);
        }

        [Fact]
        public void At_start_the_menu_binds_its_screens_and_shows_the_main_screen_with_the_snail_on_the_map()
        {
            BootMenu();

            // At start the menu holds 28 screens, 3 of them under the centre and 3 under the shop;
            // startup_count_flag reads 2, and a nonzero position shows the snail was placed on the
            // map.
            Assert.Equal(28, MenuRoot.Screens.Count);
            Assert.Equal(3, Screen<CenterScreenViewModel>().CenterScreens.Count);
            Assert.Equal(3, Screen<ShopScreenViewModel>().ShopScreens.Count);
            Assert.True(Screen<MainScreenViewModel>().IsActive);
            Assert.Equal(2, MenuService.Instance.startup_count_flag);
            Assert.NotEqual(Vector3.zero, ((LevelSelectScreenViewModel)MapService.Instence.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel))).CharacterPosition);
            Assert.Empty(GameWorld.Errors);
        }

        /// <summary>
        /// Object.FindObjectOfType returns the first matching component it finds, or null when
        /// there is none.
        /// </summary>
        static T View<T>() where T : Component { return Object.FindObjectOfType<T>(); }

        [Fact]
        public void The_main_screens_buttons_open_their_screens_and_the_back_key_closes_the_top_one()
        {
            BootMenu();
            var main = View<MainScreenView>();

            main.SettingButton.onClick.Invoke();
            GameWorld.Step();
            Assert.True(Screen<SettingScreenViewModel>().IsActive);
            // The main screen may stay active under the settings screen only if it is fixed.
            Assert.False(Screen<MainScreenViewModel>().IsActive && !Screen<MainScreenViewModel>().IsFixed);

            // Opening achievements replaces settings rather than stacking on it.
            main.AchievementButton.onClick.Invoke();
            GameWorld.Step();
            Assert.True(Screen<AchievementScreenViewModel>().IsActive);
            Assert.False(Screen<SettingScreenViewModel>().IsActive);
            Input.PressKey(KeyCode.Escape);
            GameWorld.Step();
            Assert.True(Screen<AchievementScreenViewModel>().IsActive);   // not before its view lets the screen receive events
            // After 60 frames the achievement screen accepts events, and a second Escape closes it
            // within two frames.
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
            // A returning player has no guide holding the main screen, so after 60 frames Escape
            // there opens the ensure screen.
            GameWorld.Step(60);

            Input.PressKey(KeyCode.Escape);
            GameWorld.Step(2);
            var ensure = Screen<EnsureScreenViewModel>();
            Assert.True(ensure.IsActive);
            // The not-sure button closes the ensure screen at once, without quitting.
            View<EnsureScreenView>().notSureButton.onClick.Invoke();
            Assert.False(ensure.IsActive);
            Assert.False(Application.isQuitting);

            Input.PressKey(KeyCode.Escape);
            GameWorld.Step(2);
            // A second Escape reopens the ensure screen, and the sure button sets
            // Application.isQuitting.
            View<EnsureScreenView>().enSureButton.onClick.Invoke();
            Assert.True(Application.isQuitting);
        }
    
        /// <summary>
        /// MapService.Instence is used as it stands.
        /// </summary>
        static LevelSelectScreenViewModel LevelSelect { get { return (LevelSelectScreenViewModel)MapService.Instence.GetMapScreenViewModel(typeof(LevelSelectScreenViewModel)); } }

        [Fact]
        public void The_map_shows_the_current_pages_levels_with_their_statuses_and_stars_and_follows_the_scroll()
        {
            BootMenu(returning: true);
            var data = DataService.instance;
            // Stage 0 is seeded with status 2 and 3 stars, stage 1 with status 2 and 1 star, and
            // stage 2 with status 1; stage 3 keeps status 0.
            data.StageInfoList[0].StageStatus = 2;
            data.StageInfoList[0].MaxStar = 3;
            data.StageInfoList[1].StageStatus = 2;
            data.StageInfoList[1].MaxStar = 1;
            data.StageInfoList[2].StageStatus = 1;

            // right after the start the player scrolls the map two images on, then back
            var view = View<LevelSelectScreenView>();
            Assert.True(view.ScreenUIContainer.activeSelf);
            // Shifting the map container left by two image widths makes the screen, two frames
            // later, show page 53 with the 30 entries for levels 53 to 82.
            view.MapContainer.anchoredPosition = new Vector2(-LevelSelectScreenView.ImagePosition * 2, 0);
            GameWorld.Step(2);
            Assert.Equal(53, LevelSelect.CurrentMapIndex);
            Assert.Equal(Enumerable.Range(53, 30), LevelSelect.CurrentUseLevelEntryArray.Select(e => e.LevelID).OrderBy(i => i));

            // Back at position zero the page holds levels 0 to 29, and the first statuses 2, 2, 1,
            // 0 and stars 3, 1, 0 follow the seeded stages, with stage 3 unseeded.
            view.MapContainer.anchoredPosition = Vector2.zero;
            GameWorld.Step(2);
            var entries = LevelSelect.CurrentUseLevelEntryArray.OrderBy(e => e.LevelID).ToList();
            Assert.Equal(Enumerable.Range(0, 30), entries.Select(e => e.LevelID));
            Assert.Equal(new[] { 2, 2, 1, 0 }, entries.Take(4).Select(e => e.LevelStatus));
            Assert.Equal(new[] { 3, 1, 0 }, entries.Take(3).Select(e => e.StarCount));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Picking_a_level_on_the_map_opens_the_start_panel_with_its_leaderboard()
        {
            BootMenu(returning: true);
            GameWorld.Step(60);
            // The test picks the entry for level 0 among the map's entry views.
            var entry = Object.FindObjectsOfType<LevelEntryView>().First(v => v.LevelEntry.LevelID == 0);

            entry.levelEntryButton.onClick.Invoke();
            GameWorld.Step(10);

            var leaderboard = Screen<LeaderboardScreenViewModel>();
            Assert.True(leaderboard.IsActive);
            // Picking a level opens the leaderboard screen with the start screen as its current
            // screen, and selects level 0 on the loader.
            Assert.Equal(typeof(StartScreenViewModel), leaderboard.CurrentScreenType);
            Assert.Equal(0, GameWorld.Resolve<LevelLoaderService>().SelectedLevelID);
            Assert.Empty(GameWorld.Errors);
        }
    
        // Other players with a score on the stage, on the server before the game signs in; each a friend of the device's player if asked.
        static void SeedScores(string stageId, int count, int friends = 0)
        {
            // Each round signs in as "other-i" (creating that account), names it "Player i" and
            // gives it a score of 1000 - 10i on the stage's statistic, so with 45 players the
            // scores run from 1000 down to 560; every callback is ignored.
            var ids = new List<string>();
            for (int i = 0; i < count; i++)
            {
                PlayFab.PlayFabClientAPI.LoginWithCustomID(new PlayFab.ClientModels.LoginWithCustomIDRequest { CustomId = "other-" + i, CreateAccount = true }, r => { }, e => { });
                PlayFab.PlayFabClientAPI.UpdateUserTitleDisplayName(new PlayFab.ClientModels.UpdateUserTitleDisplayNameRequest { DisplayName = "Player " + i }, r => { }, e => { });
                PlayFab.PlayFabClientAPI.UpdatePlayerStatistics(new PlayFab.ClientModels.UpdatePlayerStatisticsRequest
                {
                    Statistics = new List<PlayFab.ClientModels.StatisticUpdate> { new PlayFab.ClientModels.StatisticUpdate { StatisticName = string.Format(PlayFabItemId.XXX_USER_STAT_SCORE, stageId), Value = 1000 - i * 10 } }
                }, r => { }, e => { });
                PlayFab.PlayFabClientAPI.GetAccountInfo(new PlayFab.ClientModels.GetAccountInfoRequest(), r => { }, e => { });
            }
        }

        // A player who has had the tutorial chest, 45 others with a score on level 1, the start panel of level 1 open.
        static LeaderboardScreenViewModel OpenLevelOnesPanel()
        {
            // Boots without BootToMenu so that the scores can be seeded before any frame is
            // stepped.
            GameWorld.Boot(new Dictionary<string, int> { { "tutorial_passed", 1 } });
            SeedScores("level_001", 45);
            GameWorld.StepUntil(() => GameWorld.Scenes.Contains("MenuScene"));
            GameWorld.StepUntil(() => MenuService.Instance.GameStartComplete);
            // After 60 frames the map's level entries exist, and 120 frames after the click the
            // board's requests have answered.
            GameWorld.Step(60);
            Object.FindObjectsOfType<LevelEntryView>().First(v => v.LevelEntry.LevelID == 0).levelEntryButton.onClick.Invoke();
            GameWorld.Step(120);
            return Screen<LeaderboardScreenViewModel>();
        }

        /// <summary>
        /// Positions are those the board's around-me list holds, in order.
        /// </summary>
        static int[] Positions(LeaderboardScreenViewModel board) { return board.LeaderboardServiceAroundData.Select(e => e.Position).ToArray(); }

        [Fact]
        public void The_start_panels_leaderboard_loads_around_me_and_pages_up_to_the_top()
        {
            var board = OpenLevelOnesPanel();

            // The 45 seeded players rank 0 to 44 and the player, with score 0, ranks last at 45;
            // around-me shows the 20 positions 26 to 45, so more lie above and none below.
            Assert.Equal(Enumerable.Range(26, 20), Positions(board));
            Assert.True(board.LeaderboardServiceAroundData.Last().IsMe);
            Assert.Equal(0, board.LeaderboardServiceAroundData.Last().Score);
            Assert.True(board.CanLoadingUp);
            Assert.False(board.CanLoadingDown);

            // Each page up adds 20 places: from 26 to 6 (40 entries), then past 0, where it stops
            // at 0 (46 entries) and CanLoadingUp turns false.
            board.ExecuteUpdateLeaderBoardUpData();
            GameWorld.Step(5);
            Assert.Equal(Enumerable.Range(6, 40), Positions(board));
            Assert.True(board.CanLoadingUp);

            board.ExecuteUpdateLeaderBoardUpData();
            GameWorld.Step(5);
            Assert.Equal(Enumerable.Range(0, 46), Positions(board));
            Assert.False(board.CanLoadingUp);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_leaderboards_top_shows_the_best_and_pages_down_to_the_end()
        {
            var board = OpenLevelOnesPanel();
            board.IsServiceTopModel.Value = true;

            board.ExecuteUpdateLeaderboardTopCmd();
            GameWorld.Step(5);
            // The top view starts at position 0, where the first seeded player has the best score
            // of 1000.
            Assert.Equal(Enumerable.Range(0, 20), Positions(board));
            Assert.Equal(1000, board.LeaderboardServiceAroundData[0].Score);
            Assert.Equal(21, board.ServiceRank);   // the player, with no score, after the 20 shown

            // Two pages down give 0 to 44: the second page adds 40 to 44, and the list of 45 ends
            // there.
            board.ExecuteUpdateLeaderboardTopDownCmd();
            GameWorld.Step(5);
            board.ExecuteUpdateLeaderboardTopDownCmd();
            GameWorld.Step(5);
            Assert.Equal(Enumerable.Range(0, 45), Positions(board));
            Assert.Empty(GameWorld.Errors);
        }
    
        [Fact]
        public void Linking_facebook_from_the_leaderboard_shows_the_friends_board_with_the_player_among_friends()
        {
            var board = OpenLevelOnesPanel();
            Assert.False(board.SuccessLinkFacebook);
            string third = null, tenth = null;
            // In the top 20, position 3 scored 1000 - 30 = 970 and position 10 scored 1000 - 100 =
            // 900; those two players become friends.
            PlayFab.PlayFabClientAPI.GetLeaderboard(new PlayFab.ClientModels.GetLeaderboardRequest { StatisticName = "level_001_user_stat_score", StartPosition = 0, MaxResultsCount = 20 },
                r => { third = r.Leaderboard[3].PlayFabId; tenth = r.Leaderboard[10].PlayFabId; }, e => { });
            // One frame is stepped before third and tenth are read into the friend requests.
            GameWorld.Step();
            GameWorld.Publish(new D_AddFriend { PlayFabId = third, SuccessCallback = s2 => { }, FailureCallback = f => { } });
            GameWorld.Publish(new D_AddFriend { PlayFabId = tenth, SuccessCallback = s2 => { }, FailureCallback = f => { } });

            board.ExecuteLinkFacebookCmd();
            GameWorld.StepUntil(() => board.SuccessLinkFacebook);
            board.ExecuteUpdateLeaderboardData();   // as the panel's next opening does
            GameWorld.Step(120);

            Assert.NotNull(DataService.instance.UserCommonInfo.FacebookId);
            // The friends board then holds 970, 900 and the player's own 0, with the player last.
            Assert.Equal(new[] { 970, 900, 0 }, board.LeaderboardFriendsData.Select(e => e.Score));
            Assert.True(board.LeaderboardFriendsData.Last().IsMe);
            Assert.Empty(GameWorld.Errors);
        }
    
        [Fact]
        public void The_main_screen_shows_lives_diamonds_and_level_and_a_refresh_shows_a_change()
        {
            BootMenu();
            var main = View<MainScreenView>();
            // A fresh player starts with 15 lives, 20 diamonds and level 1.
            Assert.Equal("15", main.txt_HeartCount.text);
            Assert.Equal("20", main.txt_DiamondCount.text);
            Assert.Equal("1", main.PlayerLevel.text);

            string saved = null;
            // Spending 5 shows 20 - 5 = 15 after a refresh and a single frame, before the save's
            // callback reports "ok".
            MenuService.Instance.ChangeDiamond(-5, null, () => saved = "ok", () => saved = "failed");
            GameWorld.Publish(new RefreshScreenCommand());
            GameWorld.Step();
            Assert.Equal("15", main.txt_DiamondCount.text);
            GameWorld.StepUntil(() => saved != null);
            Assert.Equal("ok", saved);
            Assert.Empty(GameWorld.Errors);
        }
    
        [Fact]
        public void Naming_the_player_asks_to_confirm_then_sets_the_name_and_a_short_or_taken_name_tips()
        {
            BootMenu();
            var main = View<MainScreenView>();
            var tip = Screen<TipScreenViewModel>();

            // A two-character name opens the tip at once, without asking to confirm.
            main.NamePlayerInputFild.onEndEdit.Invoke("ab");
            Assert.True(tip.IsActive);
            Assert.Equal("LOC_At Least 3 Character", tip.Discribe);
            tip.IsActive = false;

            // A valid name asks for confirmation first; once confirmed it is stored trimmed, as
            // "Snail Fan", and the name can no longer be changed.
            main.NamePlayerInputFild.onEndEdit.Invoke(" Snail Fan ");
            Assert.True(Screen<EnsureScreenViewModel>().IsActive);
            View<EnsureScreenView>().enSureButton.onClick.Invoke();
            GameWorld.StepUntil(() => !Screen<MainScreenViewModel>().IsNaming);
            Assert.Equal("Snail Fan", DataService.instance.UserCommonInfo.DisplayName);
            Assert.False(DataService.instance.UserCommonInfo.CanModifyUserName);

            // A 30-character name still asks for confirmation, but then tips LOC_NameLimit and
            // leaves the stored name as it was.
            main.NamePlayerInputFild.onEndEdit.Invoke("x".PadRight(30, 'x'));
            View<EnsureScreenView>().enSureButton.onClick.Invoke();
            GameWorld.StepUntil(() => tip.IsActive);
            Assert.Equal("LOC_NameLimit", tip.Discribe);
            Assert.Equal("Snail Fan", DataService.instance.UserCommonInfo.DisplayName);
        }

        [Fact]
        public void Linking_and_unlinking_facebook_from_the_main_screen_shows_the_link()
        {
            BootMenu();
            var main = Screen<MainScreenViewModel>();

            main.ExecuteLinkFacebook();
            // The test waits for the Facebook id to appear, then refreshes the screen so
            // IsLinkedFacebook follows it.
            GameWorld.StepUntil(() => DataService.instance.UserCommonInfo.FacebookId != null);
            GameWorld.Publish(new RefreshScreenCommand());
            Assert.True(main.IsLinkedFacebook);

            main.ExecuteUnLinkFacebook();
            // Unlinking clears both the screen's flag and the stored Facebook id.
            GameWorld.StepUntil(() => !main.IsLinkedFacebook);
            Assert.Null(DataService.instance.UserCommonInfo.FacebookId);
            Assert.Empty(GameWorld.Errors);
        }
    
        [Fact]
        public void A_snail_bubble_opens_for_a_player_past_its_stage_and_its_confirm_closes_it_and_starts_its_task()
        {
            BootMenu(returning: true);
            var bubble = GameWorld.Resolve<BubbleUISceneViewModel>("BubbleUIScene");
            DataService.instance.UserCommonInfo.currentStageId = "level_001";
            // With the current stage at level_001 no bubble opens, while at level_005 the first
            // bubble opens, described as LOC_Bubble_1.
            Assert.False(SnailBubbleManager.Instance.TryOpenAllBubble());   // no bubble before its stage

            DataService.instance.UserCommonInfo.currentStageId = "level_005";
            Assert.True(SnailBubbleManager.Instance.TryOpenAllBubble());
            Assert.True(bubble.IsActive);
            Assert.Equal("LOC_Bubble_1", bubble.Describe);

            // Confirming the bubble closes it and makes task_001 the current anchor task.
            View<BubbleUISceneView>().ConfirmButton.onClick.Invoke();
            Assert.False(bubble.IsActive);
            Assert.Equal("task_001", TaskManager.Instance.CurrentAnchorTask.TaskId);
            Assert.Empty(GameWorld.Errors);
        }
    
        [Fact]
        public void A_popup_screen_dims_the_menu_behind_it_until_it_closes()
        {
            BootMenu();
            var dim = BlackBGController.Instance;
            // Before any popup the dimming is not both active and showing its panel.
            Assert.False(dim.PanelButton.activeSelf && dim.Active);

            View<MainScreenView>().AchievementButton.onClick.Invoke();
            GameWorld.Step(20);
            Assert.True(dim.Active);
            Assert.True(dim.PanelButton.activeSelf);
            // Opening achievements turns the dimming on within 20 frames and registers a screen
            // with the black background service; closing it turns both off again.
            Assert.True(BlackBGService.Instance.HaveBlackBgRegistScreen());

            Screen<AchievementScreenViewModel>().ExecuteClose();
            GameWorld.Step(20);
            Assert.False(dim.Active);
            Assert.False(dim.PanelButton.activeSelf);
        }
    
        [Fact]
        public void Switching_to_another_account_resets_the_menu_to_the_other_players_main_screen()
        {
            BootMenu();
            string saved = null;
            // Spending 13 of the starting 20 leaves 7 on screen once the save has answered and the
            // screen is refreshed.
            MenuService.Instance.ChangeDiamond(-13, null, () => saved = "ok", () => saved = "failed");
            GameWorld.StepUntil(() => saved != null);
            GameWorld.Publish(new RefreshScreenCommand());
            Assert.Equal("7", View<MainScreenView>().txt_DiamondCount.text);
            // The other account is created on the server first, so LoginWithUser finds it.
            PlayFab.PlayFabClientAPI.LoginWithCustomID(new PlayFab.ClientModels.LoginWithCustomIDRequest { CustomId = "another-device", CreateAccount = true }, r => { }, e => { });
            GameWorld.Step();

            DataService.instance.LoginWithUser("another-device");
            // The switch is complete when the diamond count shows 20, a fresh player's starting
            // amount, on the main screen again.
            GameWorld.StepUntil(() => View<MainScreenView>().txt_DiamondCount.text == "20");
            Assert.True(Screen<MainScreenViewModel>().IsActive);
            Assert.Empty(GameWorld.Errors);
        }
    
        [Fact]
        public void The_centre_opens_on_the_role_tab_switches_to_the_video_tab_and_closes_to_the_main_screen()
        {
            BootMenu();
            var center = Screen<CenterScreenViewModel>();
            var role = center.CenterScreens.OfType<RoleScreenViewModel>().Single();
            var video = center.CenterScreens.OfType<VideoScreenViewModel>().Single();

            // Opening the centre shows its role tab and hides the video tab.
            Screen<MainScreenViewModel>().ExecuteOpenCenterScreenCmd();
            Assert.True(center.IsActive);
            Assert.True(role.IsActive);
            Assert.False(video.IsActive);

            var view = View<CenterScreenView>();
            // Setting the video toggle switches the tabs at once, with no frame stepped.
            view.VideoToggle.isOn = true;
            Assert.True(video.IsActive);
            Assert.False(role.IsActive);

            // Closing the centre returns the menu root to the main screen within two frames.
            view.CloseButton.onClick.Invoke();
            GameWorld.Step(2);
            Assert.False(center.IsActive);
            Assert.Equal(typeof(MainScreenViewModel), GameWorld.Resolve<MenuRootViewModel>("MenuRoot").CurrentScreenType);
            Assert.Empty(GameWorld.Errors);
        }
    
        [Fact]
        public void The_map_shows_the_world_skins_owned_or_not_and_the_explorer_prop_opens_locked_levels()
        {
            BootMenu(returning: true);
            var skins = LevelSelect.StageSkinItemCollection;
            // The map's skin items are exactly the SkinDic entries whose "world" value lies
            // between 1 and 3, in the dictionary's order, and at first the player owns none of
            // them.
            var worldSkins = DataService.instance.GeneralInfo.SkinDic.Properties().Where(p => p.Value["world"].Value<int>() > 0 && p.Value["world"].Value<int>() < 4).Select(p => p.Name);
            Assert.Equal(worldSkins, skins.Select(k => k.SkinID));
            Assert.All(skins, k => Assert.False(k.IsOwn));
            // Adding a skin's number to the owned list shows as owned only after the update
            // command runs again.
            DataService.instance.UserCommonInfo.OwnSnailSkinIdArray.Add(skins[0].SkinIdNum);
            LevelSelect.ExecuteUpdateAllStageSkinItem();
            Assert.True(skins[0].IsOwn);

            // Storing the current time as a file-time string, and level 5 in the explorer list,
            // changes the statuses on the next stage update.
            DataService.instance.UserCommonInfo.GCStartUseTime = TimeService.Instance.GetCurrentTime().ToFileTime().ToString();
            DataService.instance.UserCommonInfo.GCLevelIdArray.Add(5);
            LevelSelect.ExecuteUpdateAllStage();
            var entries = LevelSelect.CurrentUseLevelEntryArray.OrderBy(e => e.LevelID).ToList();
            Assert.Equal(4, entries[5].LevelStatus);   // opened with the explorer
            Assert.Equal(3, entries[6].LevelStatus);   // may be opened with it
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_maps_story_button_asks_for_the_story_scene_and_holds_the_menu_meanwhile()
        {
            BootMenu(returning: true);

            // The story command records StoryScene among the loaded scenes at once and locks the
            // main screen against events.
            LevelSelect.ExecuteEnterStoryCmd();

            Assert.Contains("StoryScene", GameWorld.Scenes);
            Assert.True(Screen<MainScreenViewModel>().ReceiveEventLock);
            Assert.False(Screen<MainScreenViewModel>().CanReceiveEvent);
        }
    
        [Fact]
        public void The_start_panels_leaderboard_unfolds_and_folds()
        {
            var board = OpenLevelOnesPanel();
            Assert.Equal(board.PlayerSelectUnfold, LeaderboardScreenView.UnFold);   // opened as the player left it

            // Unfolding with animation and folding quickly each set the view's static UnFold flag
            // within ten frames.
            board.ExecuteUnfoldLeaderboardWithAnimCmd(true);
            GameWorld.Step(10);
            Assert.True(LeaderboardScreenView.UnFold);

            board.ExecuteQuickFoldLeaderboardCmd();
            GameWorld.Step(10);
            Assert.False(LeaderboardScreenView.UnFold);
            Assert.Empty(GameWorld.Errors);
        }
    
        [Fact]
        public void A_popup_opens_over_the_screen_below_and_a_close_shuts_the_popup_first_then_returns_to_the_main_screen()
        {
            BootMenu();
            // The popup opens over the settings screen and leaves it active.
            GameWorld.Publish(new RequestMenuScreenCommand { ScreenType = typeof(SettingScreenViewModel) });
            GameWorld.Publish(new RequestPopupScreenCommand { ScreenType = typeof(RateScreenViewModel) });
            Assert.True(Screen<RateScreenViewModel>().IsActive);
            Assert.True(Screen<SettingScreenViewModel>().IsActive);

            // The first close shuts only the popup; the second closes the settings screen and
            // returns the menu root to the main screen.
            GameWorld.Publish(new RequestCloseCommand());
            Assert.False(Screen<RateScreenViewModel>().IsActive);
            Assert.True(Screen<SettingScreenViewModel>().IsActive);

            GameWorld.Publish(new RequestCloseCommand());
            Assert.False(Screen<SettingScreenViewModel>().IsActive);
            Assert.Equal(typeof(MainScreenViewModel), MenuRoot.CurrentScreenType);
        }

        [Fact]
        public void The_maps_tutorial_entry_loads_the_tutorial_level_with_the_game_hud_over_the_play_screen()
        {
            BootMenu();

            // The tutorial entry selects level 0 as a tutorial, and within two frames the current
            // level is a tutorial.
            LevelSelect.ExecuteEnterTutorialCmd();
            GameWorld.Step(2);

            var loader = GameWorld.Resolve<LevelLoaderService>();
            Assert.Equal(LevelType.Tutorial, loader.SelectedLevelType);
            Assert.Equal(0, loader.SelectedLevelID);
            Assert.True(GameWorld.Resolve<LevelManagerViewModel>("LevelManagerRoot").CurrentLevel.IsTutorial);
            // The game HUD replaces the main screen, and the map root's current screen becomes the
            // play screen.
            Assert.True(Screen<GameHudScreenViewModel>().IsActive);
            Assert.False(Screen<MainScreenViewModel>().IsActive);
            Assert.Equal(typeof(GamePlayScreenViewModel), GameWorld.Resolve<MapRootViewModel>("MapRoot").CurrentScreenType);
            // A GizmoWood under WorldObjectsContainer shows that the tutorial level's world was
            // built.
            Assert.NotNull(GameObject.Find("WorldObjectsContainer/GizmoWood"));
            Assert.Empty(GameWorld.Errors);
        }
    }
}
