// The settings screen (music and effects, Facebook, Google Play, language, support, the tutorial's demo, back to main)
// and the rate screen, played through the menu's placed screens.
using System;
using System.IO;
using DarkTonic.MasterAudio;
using Facebook.Unity;
using I2.Loc;
using PlayFab;
using PlayFab.ClientModels;
using RenleDor.AEX;
using UnityEngine;
using UniRx;
using UnityEngine.SocialPlatforms;
using Xunit;

namespace AEX.Tests
{
    /// <summary>
    /// Each test boots to the menu, presses buttons by invoking their onClick handlers, and steps
    /// frames with GameWorld.Step or StepUntil. It then checks the view models as well as the
    /// audio, PlayerPrefs, localization and PlayFab state that those handlers change.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// The screen is looked up by type from MenuService on every read, so it follows whatever
        /// view model is current; the as cast gives null if the screen found is not a
        /// SettingScreenViewModel.
        /// </summary>
        static SettingScreenViewModel Settings { get { return MenuService.Instance.GetMenuScreenViewModel(typeof(SettingScreenViewModel)) as SettingScreenViewModel; } }

        static MainScreenViewModel Main { get { return MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel; } }

        // A player past the tutorial and its chest at the menu, the settings opened from the main screen.
        static SettingScreenView OpenSettings()
        {
            GameWorld.BootToMenu();
            // The chest flag is set before the frames are stepped, so the menu's next frames
            // already see the chest as taken.
            MiscUserDataManager.Instance.data.TutorialTCAlreadyGet = 1;
            GameWorld.Step(5);
            // The screen is opened through the main screen's command, the same path a player's
            // press takes; the five frames let it show before IsActive is checked.
            Main.ExecuteOpenSettingScreenCmd();
            GameWorld.Step(5);
            Assert.True(Settings.IsActive);
            // FindObjectOfType returns the first SettingScreenView in the scene, so only one is
            // expected there.
            return UnityEngine.Object.FindObjectOfType<SettingScreenView>();
        }

        [Fact]
        public void The_music_and_effect_switches_start_as_last_set_and_switch_the_playlist_and_the_effects_bus()
        {
            var view = OpenSettings();
            // The starting state is sound on and the playlist unmuted.
            Assert.True(Settings.SoundIsOn);
            Assert.False(MasterAudio.PlaylistMuted);

            // Setting isOn raises the toggles' change handlers at once, with no frame stepped, so
            // the mutes can be checked on the next lines.
            view.SoundToggle.isOn = false;
            view.EffectToggle.isOn = false;
            Assert.True(MasterAudio.PlaylistMuted);
            Assert.Contains("SFX", MasterAudio.MutedBuses);
            // The sound choice is stored as the text "False" under "Sound", and this stored value
            // is what the reopened screen must show.
            Assert.Equal("False", PlayerPrefs.GetString("Sound"));

            // Going back and reopening checks that both switches come back off rather than at
            // their default of on.
            Settings.ExecuteBackToMain();
            GameWorld.Step(5);
            Main.ExecuteOpenSettingScreenCmd();
            GameWorld.Step(5);
            Assert.False(view.SoundToggle.isOn);
            Assert.False(Settings.EffectIsOn);
        }
    
        [Fact]
        public void The_facebook_button_links_the_account_and_pressed_again_unlinks_it()
        {
            var view = OpenSettings();
            Assert.False(Settings.SuccessLinkFaceBook);

            // The first press links the account; StepUntil keeps stepping frames until the login
            // callbacks set SuccessLinkFaceBook.
            view.LinkFaceBookButton.onClick.Invoke();
            GameWorld.StepUntil(() => Settings.SuccessLinkFaceBook);
            Assert.False(string.IsNullOrEmpty(DataService.instance.UserCommonInfo.FacebookId));
            // IsWaitingFaceBook is a reactive property, and its Value must be back to false once
            // the link has answered.
            Assert.False(Settings.IsWaitingFaceBook.Value);

            // The same button toggles the link: pressed while linked, it unlinks, and the id goes
            // back to null, not to an empty string.
            view.LinkFaceBookButton.onClick.Invoke();
            GameWorld.StepUntil(() => !Settings.SuccessLinkFaceBook);
            Assert.Null(DataService.instance.UserCommonInfo.FacebookId);
        }

        [Fact]
        public void Linking_a_facebook_user_that_another_player_owns_switches_to_that_player_and_keeps_its_data()
        {
            var view = OpenSettings();
            // the device's Facebook user plays as another player, who has 55 diamonds; the menu has saved (D_Save waits 1 s) and the
            // press comes before the save is sent, so it is due while the switch signs in as the other player
            FB.LogInWithReadPermissions(null, r => { });
            // Logging in with the Facebook token and CreateAccount makes the other player on the
            // server. Its diamonds are then raised by 35, which on top of the 20 a fresh account
            // holds gives the 55 asserted below.
            PlayFabClientAPI.LoginWithFacebook(new LoginWithFacebookRequest { AccessToken = AccessToken.CurrentAccessToken.TokenString, CreateAccount = true }, r => { }, e => { });
            PlayFabClientAPI.AddUserVirtualCurrency(new AddUserVirtualCurrencyRequest { VirtualCurrency = PlayFabItemId.CURRENCY_DIAMOND, Amount = 35 }, r => { }, e => { });
            // Logging back in with the device's custom id makes the test's own player the
            // signed-in one before the menu saves.
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier }, r => { }, e => { });
            GameWorld.Publish(new D_Save());
            GameWorld.Step(54);

            view.LinkFaceBookButton.onClick.Invoke();
            GameWorld.StepUntil(() => Settings.SuccessLinkFaceBook);
            // The extra 120 frames let the switch and the pending save finish. The other player's
            // 55 must then hold in the local data, on the server and in the main screen's text,
            // with no error logged.
            GameWorld.Step(120);
            Assert.Equal(AccessToken.CurrentAccessToken.UserId, DataService.instance.UserCommonInfo.FacebookId);
            Assert.Equal(55, DataService.instance.UserCommonInfo.Diamond);
            Assert.Equal(55, Menu.ServerBalance(PlayFabItemId.CURRENCY_DIAMOND));
            Assert.Equal("55", UnityEngine.Object.FindObjectOfType<MainScreenView>().txt_DiamondCount.text);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_settings_show_the_player_signed_in_to_google_play_at_the_start()
        {
            OpenSettings();

            // Only OpenSettings runs here, so the Google Play sign-in must already have happened
            // during boot; the screen's PlayFabID must equal the one DataService holds.
            Assert.True(Social.localUser.authenticated);
            Assert.True(Settings.LinkedGooglePlay);
            Assert.Equal(DataService.instance.UserCommonInfo.PlayFabId, Settings.PlayFabID);
        }

        [Fact]
        public void A_language_button_changes_the_language_keeps_it_on_the_server_and_refreshes_the_screens()
        {
            var view = OpenSettings();
            int refreshed = 0;
            // Counts each raise of ChangeLanguageEvent; exactly one is expected, so a double
            // refresh would fail the test.
            MenuService.Instance.ChangeLanguageEvent += () => refreshed++;

            // The first child of each language button is its selected mark, which is shown only on
            // the chosen button.
            view.LanguageButtons[1].onClick.Invoke();
            GameWorld.Step(2);

            Assert.Equal("Chinese", LocalizationManager.CurrentLanguage);
            Assert.Equal(1, refreshed);
            Assert.True(view.LanguageButtons[1].transform.GetChild(0).gameObject.activeSelf);
            Assert.False(view.LanguageButtons[0].transform.GetChild(0).gameObject.activeSelf);
            string language = null;
            // If the user data has no "language" entry, the indexer throws inside the callback and
            // language stays null, so the assert fails.
            PlayFabClientAPI.GetUserData(new GetUserDataRequest(), r => language = r.Data["language"].Value, e => { });
            GameWorld.Step(2);
            Assert.Equal("Chinese", language);
            // LocalizationManager.CurrentLanguage is static and outlives this test, so it is put
            // back to English.
            LocalizationManager.CurrentLanguage = "English";
        }

        // What the game prints while the button is pressed (the URLs Application.OpenURL opens).
        static string Printed(UnityEngine.UI.Button button)
        {
            // Console output is captured only while the handler runs; the finally restores the
            // standard writer even if the click throws.
            var output = new StringWriter();
            var standard = Console.Out;
            Console.SetOut(output);
            try { button.onClick.Invoke(); }
            finally { Console.SetOut(standard); }
            return output.ToString();
        }

        [Fact]
        public void The_settings_show_the_version_and_the_mail_button_writes_to_support()
        {
            var view = OpenSettings();
            // The expected text is the version, a space, and the build number in brackets.
            Assert.Equal(Application.version + " (" + BuildNumberReader.BuildNumber + ")", view.VersionText.text);

            // Only the mailto prefix is checked, not the address.
            Assert.Contains("OpenURL: mailto:", Printed(view.MailButton));
        }

        [Fact]
        public void The_tutorial_button_plays_the_tutorials_demo_and_back_goes_to_the_main_screen()
        {
            // a fresh start, no level played: the demo is level 1's, its record (46 positions) loaded by its level data
            var view = OpenSettings();

            // The command is run on the view rather than the view model; ten frames let the replay
            // load before its record is checked.
            view.ExecuteStartTutorialCmd();
            GameWorld.Step(10);
            var demo = GameWorld.Resolve<RecordPlayService>().ReplayInfo;
            Assert.Equal("level_001", demo.StageId);
            Assert.True(demo.IsTutorialStage);
            Assert.Equal(46, EZReplayManager.get.getMaxPositions());
            Assert.True(MenuService.Instance.GetMenuScreenViewModel(typeof(RecordHudScreenViewModel)).IsActive);
            Assert.Empty(GameWorld.Errors);

            // With the demo's HUD up, the settings are opened from main again, and back must leave
            // main active and the settings closed.
            Main.ExecuteOpenSettingScreenCmd();
            GameWorld.Step(5);
            Settings.ExecuteBackToMain();
            GameWorld.Step(5);
            Assert.False(Settings.IsActive);
            Assert.True(Main.IsActive);
        }

        [Fact]
        public void After_ten_cleared_stages_the_main_screen_asks_once_for_a_rating_and_a_rating_is_kept()
        {
            GameWorld.BootToMenu();
            MiscUserDataManager.Instance.data.TutorialTCAlreadyGet = 1;
            GameWorld.Step(5);
            // Clears exactly ClearedStagesBeforeAsking stages, counted from the first, which is
            // the threshold at which the main screen asks for a rating.
            for (int i = 0; i < RateManager.ClearedStagesBeforeAsking; i++) DataService.instance.StageInfoList[i].StageStatus = StageStatus.Clear;
            var rate = MenuService.Instance.GetMenuScreenViewModel(typeof(RateScreenViewModel)) as RateScreenViewModel;

            // Requesting the main screen as a fixed screen is what makes the rate screen show,
            // five frames later.
            GameWorld.Publish(new RequestMenuScreenCommand { ScreenType = typeof(MainScreenViewModel), IsFixed = true });
            GameWorld.Step(5);
            Assert.True(rate.IsActive);

            // five stars: the game's store page opens
            Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=renledor.aex", Printed(GameObject.Find("RateScreenPanel/Content/RateButton").GetComponent<UnityEngine.UI.Button>()));
            // Pressing the rate button closes the screen and stores 1 under RatedKey, the record
            // that the player has rated.
            Assert.False(rate.IsActive);
            Assert.Equal(1, PlayerPrefs.GetInt(RateManager.RatedKey));
        }
    }
}
