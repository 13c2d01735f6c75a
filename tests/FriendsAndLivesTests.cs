// Lives (area 16, and the menu's lives and ads hooks): regenerating, spending and gaining them, the lives screen, lives
// sent to and received from friends, Facebook invites, a bigger capacity and lives bought, friend rows; no ad is ever ready.
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using PlayFab;
using PlayFab.ClientModels;
using RenleDor.AEX;
using UnityEngine;
using Xunit;

namespace AEX.Tests
{
    /// <summary>
    /// Tests lives and friends through the main menu and the lives screen, checking the player's
    /// data, the screen's view model and the server balance together. Link raises a Facebook link
    /// and waits for either callback. Friend makes a second server account, optionally has it send
    /// the player a heart, signs this device back in and adds it as a friend. FriendsData briefly
    /// signs in as that friend to read their data. These helpers change who the client is signed in
    /// as and always finish signed in as this device, and each test calls them after Menu.Start.
    /// </summary>
    public class FriendsAndLivesTests
    {
        static MainScreenViewModel Main { get { return Menu.Screen<MainScreenViewModel>(); } }

        static PhysicalInteractionScreenViewModel LivesScreen { get { return Menu.Screen<PhysicalInteractionScreenViewModel>(); } }

        static void Link()
        {
            string linked = null;
            // Success and failure both set linked, so the wait ends on either outcome.
            GameWorld.Publish(new D_LinkFacebook { SuccessCallback = s => linked = s, FailureCallback = (s, code) => linked = s });
            GameWorld.StepUntil(() => linked != null);
        }

        // Another player on the server, the player's friend, who sent the player a heart today when hearted.
        static string Friend(bool hearted)
        {
            // This player's id is read before signing in elsewhere changes the client's player.
            string me = Menu.Player.PlayFabId, friend = null;
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = "friends-device", CreateAccount = true }, r => friend = r.PlayFabId, e => { });
            GameWorld.Step();
            if (hearted)
                PlayFabClientAPI.ExecuteCloudScript(new ExecuteCloudScriptRequest { FunctionName = "SendHeart", FunctionParameter = new { sender_playfab_id = friend, receiver_playfab_ids = new[] { me }, send_time = DateTime.Now } }, r => { }, e => { });
            // Signing back in before AddFriend makes the friend a friend of this player, not of
            // themselves.
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier }, r => { }, e => { });
            PlayFabClientAPI.AddFriend(new AddFriendRequest { FriendPlayFabId = friend }, r => { }, e => { });
            GameWorld.Step(2);
            return friend;
        }

        static void OpenLivesScreen()
        {
            Menu.View<MainScreenView>().PhysicalInteractionButton.onClick.Invoke();
            GameWorld.Step(10);
        }

        // What the server holds for the friend, read as the friend would.
        static string FriendsData(string key)
        {
            // The friend account already exists, so this login makes no new account.
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = "friends-device" }, r => { }, e => { });
            GameWorld.Step();
            var value = Menu.ServerData(key);
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier }, r => { }, e => { });
            GameWorld.Step();
            return value;
        }

        [Fact]
        public void A_spent_life_comes_back_after_its_period_up_to_the_maximum_and_a_gained_one_goes_past_it()
        {
            Menu.Start();

            // Spending 2 of the 15 lives leaves 13, here, on screen and on the server, and starts
            // a refill period of about 1800 seconds.
            GameWorld.Publish(new RequestCpCountChangeCommand { Count = -2 });
            GameWorld.Step(130);
            Assert.Equal(13, Menu.Player.Physical);
            Assert.Equal(13, Main.CP);
            Assert.Equal(13, Menu.ServerBalance(PlayFabItemId.CURRENCY_PHYSICAL));
            Assert.InRange(Main.CPRechargeSeconds, 1790, 1800);

            // Moving the refill start back 31 minutes returns one life and leaves 29 minutes of
            // the next period, 1730 to 1740 seconds.
            Menu.Player.CPCreateStartTime = DateTime.FromFileTime(long.Parse(Menu.Player.CPCreateStartTime)).AddMinutes(-31).ToFileTime().ToString();
            GameWorld.Step(70);
            Assert.Equal(14, Menu.Player.Physical);
            Assert.InRange(Main.CPRechargeSeconds, 1730, 1740);

            // Five more hours would be enough for ten lives, but the count stops at 15. The start
            // time is then set to the largest DateTime, which stops the refill.
            Menu.Player.CPCreateStartTime = DateTime.FromFileTime(long.Parse(Menu.Player.CPCreateStartTime)).AddHours(-5).ToFileTime().ToString();
            GameWorld.Step(130);
            Assert.Equal(15, Menu.Player.Physical);
            Assert.Equal(DateTime.MaxValue.ToFileTime().ToString(), Menu.Player.CPCreateStartTime);
            Assert.Equal(15, Menu.ServerBalance(PlayFabItemId.CURRENCY_PHYSICAL));

            // A gained life goes past the maximum to 16, both here and on the server.
            Main.ExecuteAddCPCmd(1);
            GameWorld.Step(130);
            Assert.Equal(16, Menu.Player.Physical);
            Assert.Equal(16, Menu.ServerBalance(PlayFabItemId.CURRENCY_PHYSICAL));
        }

        [Fact]
        public void The_lives_screen_shows_lives_prices_and_friends_and_its_friend_lists_once_facebook_is_linked()
        {
            Menu.Start();
            Friend(hearted: true);

            OpenLivesScreen();
            Assert.True(LivesScreen.IsActive);
            // Before Facebook is linked the screen shows 15 of 15 lives, one friend and prices of
            // ¥12 and ¥3, but no friends to send to.
            Assert.Equal(new[] { 15, 15, 1 }, new[] { LivesScreen.PhysicalCurrentCount, LivesScreen.PhysicalMaxCount, LivesScreen.FriendCount });
            Assert.Equal("¥12", LivesScreen.NeedMoney);
            Assert.Equal("¥3", LivesScreen.PhysilcalPrice.Value);
            Assert.False(LivesScreen.SucceededLinkFacebook);
            Assert.Empty(LivesScreen.SendFriendCollection);

            Menu.View<PhysicalInteractionScreenView>().LinkFaceBookButton.onClick.Invoke();
            GameWorld.Step(10);
            // After linking, reopening the screen lists the hearted friend both to send to and to
            // receive from.
            OpenLivesScreen();
            Assert.True(LivesScreen.SucceededLinkFacebook);
            Assert.Single(LivesScreen.SendFriendCollection);
            Assert.Single(LivesScreen.ReceiveFriendCollection);
        }

        [Fact]
        public void Sending_a_life_puts_a_heart_in_the_friends_data_and_the_friend_leaves_the_list_for_the_day()
        {
            Menu.Start();
            Link();
            var friend = Friend(hearted: false);
            OpenLivesScreen();
            var view = Menu.View<PhysicalInteractionScreenView>();

            // Selecting every friend and sending gives each of them a heart.
            view.SelectAllSendButton.onClick.Invoke();
            view.SendAndReceiveButton.onClick.Invoke();
            GameWorld.Step(5);

            Assert.Empty(LivesScreen.SendFriendCollection);
            // The friend's receive list holds this player's id, and this player's sent-today list
            // holds the friend's id, both as JSON arrays.
            Assert.Equal("[\"" + Menu.Player.PlayFabId + "\"]", FriendsData("friend_heart_receive_from"));
            Assert.Equal("[\"" + friend + "\"]", Menu.ServerData("friend_id_already_send_today"));
            // Reopening the screen still leaves the friend off the send list for the rest of the
            // day.
            OpenLivesScreen();
            Assert.Empty(LivesScreen.SendFriendCollection);
        }

        [Fact]
        public void Receiving_a_friends_life_adds_it_here_and_on_the_server_and_clears_the_heart()
        {
            Menu.Start();
            Link();
            Friend(hearted: true);
            OpenLivesScreen();
            var view = Menu.View<PhysicalInteractionScreenView>();

            view.SwitchReceiveButton.onClick.Invoke();
            // The friend's single receive row is selected before pressing the button.
            LivesScreen.ReceiveFriendCollection.Single().IsSelect = true;
            view.SendAndReceiveButton.onClick.Invoke();
            GameWorld.Step(130);

            // The received life goes past the maximum to 16, and the server no longer holds the
            // heart.
            Assert.Equal(16, Menu.Player.Physical);
            Assert.Equal(16, LivesScreen.PhysicalCurrentCount);
            Assert.Equal(16, Menu.ServerBalance(PlayFabItemId.CURRENCY_PHYSICAL));
            Assert.Empty(LivesScreen.ReceiveFriendCollection);
            Assert.Null(Menu.ServerData("friend_heart_receive_from"));
        }

        [Fact]
        public void Inviting_friends_sends_the_apps_facebook_invite()
        {
            Menu.Start();
            OpenLivesScreen();

            Menu.View<PhysicalInteractionScreenView>().InviteFriendsButton.onClick.Invoke();
            GameWorld.Step(3);

            // FB.Invites records the invite the button sent.
            Assert.Single(FB.Invites);
        }

        [Fact]
        public void A_bigger_life_capacity_and_a_pack_of_lives_are_paid_through_the_pay_screen()
        {
            Menu.Start();
            OpenLivesScreen();
            var view = Menu.View<PhysicalInteractionScreenView>();

            view.GetExtraLifeButton.onClick.Invoke();
            Menu.Pay();
            // While payments fail, the maximum stays at 15.
            Assert.Equal(15, Menu.Data.GetLocalCPMax());

            // With payments succeeding, the extra capacity is bought first, then the ¥3 pack fills
            // lives to the new maximum of 20. The static switch is reset afterwards.
            BillingTestSwitch.PaymentsSucceed = true;
            view.GetExtraLifeButton.onClick.Invoke();
            Menu.Pay();
            view.WatchAdsButton.onClick.Invoke();
            Assert.Equal("¥3", Menu.Screen<CNPayScreenViewModel>().Price.Value);
            Menu.Pay();
            BillingTestSwitch.PaymentsSucceed = false;

            Assert.Equal(20, Menu.Data.GetLocalCPMax());
            Assert.Equal(20, LivesScreen.PhysicalMaxCount);
            // The bought capacity is stored on the server as a group count of 1.
            Assert.Equal("1", Menu.ServerData(PlayFabItemId.CURRENCY_PHYSICAL_EXTRA_GROUP_COUNT));
            Assert.Equal(20, Menu.Player.Physical);
            Assert.Equal(20, Menu.ServerBalance(PlayFabItemId.CURRENCY_PHYSICAL));
        }

        [Fact]
        public void Friend_rows_name_their_players_and_ask_for_their_facebook_pictures()
        {
            Menu.Start();
            Link();
            var friend = Friend(hearted: true);
            OpenLivesScreen();

            var rows = UnityEngine.Object.FindObjectsOfType<PhysicalFriendItemView>();
            // The friend has two rows, matching their one entry in each of the send and receive
            // lists.
            Assert.Equal(new[] { friend, friend }, rows.Select(r => r.PhysicalFriendItem.PlayFabId));
            Assert.True(DataService.instance.ExtraUserInfoDic.ContainsKey(friend));
            // The friend's extra info is fetched but has no Facebook id, so no picture is set and
            // nothing fails.
            Assert.Null(DataService.instance.ExtraUserInfoDic[friend].FacebookId);
            Assert.All(rows, r => Assert.Null(r.Icon.sprite));
            Assert.Empty(GameWorld.Errors);

            var root = GameWorld.Resolve<FriendRootViewModel>("FriendRoot");
            // Receiving lives through the friend root with the friend's id empties the friend
            // service's receive list.
            root.raw_playfabids = friend;
            root.Execute(new ReceiveLifesCommand());
            GameWorld.Step(3);
            Assert.Empty(GameWorld.Resolve<FriendService>().FriendData.FriendsForReceive);
        }

        [Fact]
        public void No_ad_is_ever_ready_so_an_ad_offer_shows_the_tip_and_the_retry_timer_never_reports_one()
        {
            Menu.Start();
            var reported = 0;
            MenuService.Instance.AdsCallBackEvent += b => reported++;
            bool? watched = null;

            // PlayAds calls back with false at once, without a step, and shows the LOC_AdsMore
            // tip.
            MenuService.Instance.PlayAds("Test", b => watched = b);
            Assert.False(watched);
            Assert.Equal("LOC_AdsMore", Menu.Screen<TipScreenViewModel>().Discribe);
            Assert.True(Menu.Screen<TipScreenViewModel>().IsActive);

            // Through 60 × 65 steps the ads event never fires and no ad is playing.
            GameWorld.Step(60 * 65);
            Assert.Equal(0, reported);
            Assert.False(sylalia.PogoAdsX.IsPlayingAds);
        }
    }
}
