// The shop and payment (area 12): its tabs and goods, buying diamonds and skins through the pay screen, spending
// diamonds, the "not enough" tip, free diamonds, compound props and restoring purchases.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AEX.Host;
using PlayFab;
using PlayFab.ClientModels;
using RenleDor.AEX;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace AEX.Tests
{
    // What the menu's tests reach: a player at the menu, its screens and views, the server's record of the player.
    static class Menu
    {
        /// <summary>
        /// Both go through DataService.instance on every read, so they follow whatever instance is
        /// current after a boot.
        /// </summary>
        internal static DataService Data { get { return DataService.instance; } }
        internal static UserCommonInfo Player { get { return DataService.instance.UserCommonInfo; } }

        // A player past the tutorial and the menus' guidance (the TII keys count as done) who has had its chest, with what
        // else the server holds for them (userData), at the menu with the main screen shown.
        internal static void Start(Dictionary<string, string> userData = null)
        {
            // The misc user data is seeded as JSON with the chest already had. Caller entries are
            // merged in after it, so a userData entry with the same key replaces the seed.
            var data = new Dictionary<string, string> { { MiscUserDataManager.key, "{\"TutorialTCAlreadyGet\":1}" } };
            if (userData != null) foreach (var item in userData) data[item.Key] = item.Value;
            GameWorld.BootToMenu(data);
            // Every key in level_limit is set, so all the drawing operations count as opened
            // whatever levels are cleared. The 35 frames let the main screen settle.
            foreach (var key in TIISettings.Instance.level_limit.Keys) TIIService.instance.SetKeyValue(key, true);
            GameWorld.Step(35);
        }

        internal static T Screen<T>() where T : MenuCommonScreenViewModel
        {
            // The menu's own screens are tried first, then the center screen's sub screens. The
            // cast throws if the screen found is not a T, and gives null if neither lookup finds
            // one.
            return (T)(MenuService.Instance.GetMenuScreenViewModel(typeof(T)) ?? MenuService.Instance.GetCenterScreenSubScreen(typeof(T)));
        }

        internal static T View<T>(Func<T, bool> which = null) where T : Object
        {
            // First throws when nothing matches, so a missing view fails the test at the lookup
            // itself; with which left null, the first object found is taken.
            return Object.FindObjectsOfType<T>().First(v => which == null || which(v));
        }

        internal static int ServerBalance(string currency)
        {
            // The balance stays -1 if the callback does not run within the one stepped frame or
            // the call errors, so a balance assert cannot pass on a leftover number.
            int balance = -1;
            PlayFabClientAPI.GetPlayerCombinedInfo(new GetPlayerCombinedInfoRequest { InfoRequestParameters = new GetPlayerCombinedInfoRequestParams { GetUserVirtualCurrency = true } },
                result => balance = result.InfoResultPayload.UserVirtualCurrency[currency], error => { });
            GameWorld.Step();
            return balance;
        }

        internal static string ServerData(string key)
        {
            // The value is null when the key is absent, when the call errors, or when no answer
            // comes within the frame.
            string value = null;
            PlayFabClientAPI.GetUserData(new GetUserDataRequest { Keys = new List<string> { key } },
                result => value = result.Data.ContainsKey(key) ? result.Data[key].Value : null, error => { });
            GameWorld.Step();
            return value;
        }

        // The pay screen's button for the platform; the plug-in answers in the next frame, the save reaches the server a second later.
        internal static void Pay(bool weChat = false)
        {
            // WXButton is pressed when weChat is set, and AliButton otherwise.
            var pay = View<CNPayScreenView>();
            (weChat ? pay.WXButton : pay.AliButton).onClick.Invoke();
            GameWorld.Step(90);
        }
    }

    /// <summary>
    /// Each test starts with Menu.Start, where the player holds 20 diamonds, the base every balance
    /// below is counted from. The static BillingTestSwitch.PaymentsSucceed decides whether a pay
    /// press succeeds, and each test sets it back to false after using it.
    /// </summary>
    public class ShopTests
    {
        static ShopScreenViewModel ShopScreen { get { return Menu.Screen<ShopScreenViewModel>(); } }

        /// <summary>
        /// Returns the first tab whose view model is a T, and throws if the shop has none.
        /// </summary>
        static ShopSubScreenViewModel Tab<T>() { return ShopScreen.ShopScreens.First(s => s is T); }

        [Fact]
        public void Opening_the_gift_packs_from_the_main_screen_shows_the_shop_on_that_tab()
        {
            Menu.Start();

            // The command runs directly on the view model with no frame stepped, so the shop is
            // already active on the next line.
            Menu.Screen<MainScreenViewModel>().ExecuteOpenGiftScreenCmd();

            Assert.True(ShopScreen.IsActive);
            Assert.Equal(typeof(GiftBoxScreenViewModel), ShopScreen.CurrentType);
            // Of the shop's three tabs, only the second, the gift box tab named by CurrentType, is
            // active.
            Assert.Equal(new[] { false, true, false }, ShopScreen.ShopScreens.Select(s => s.IsActive));
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void The_shops_close_button_and_the_back_key_leave_the_shop_for_the_main_screen()
        {
            Menu.Start();
            var gift = Menu.View<MainScreenView>().GiftButton;

            // The gift button opens the shop, and its close button must bring MenuRoot's current
            // screen back to main.
            gift.onClick.Invoke();
            Assert.True(ShopScreen.IsActive);
            Menu.View<ShopScreenView>().CloseButton.onClick.Invoke();
            Assert.False(ShopScreen.IsActive);
            Assert.Equal(typeof(MainScreenViewModel), GameWorld.Resolve<MenuRootViewModel>("MenuRoot").CurrentScreenType);

            gift.onClick.Invoke();
            // Sixty frames let the shop finish opening before Escape is pressed. Afterwards
            // neither the shop nor EnsureScreenViewModel may be active.
            GameWorld.Step(60);
            Input.PressKey(KeyCode.Escape);
            GameWorld.Step(2);
            Assert.False(ShopScreen.IsActive);
            Assert.False(Menu.Screen<EnsureScreenViewModel>().IsActive);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Each_tab_lists_a_row_of_goods_for_each_row_of_its_price_table_priced_in_yuan()
        {
            Menu.Start();

            // The prices and diamond counts pair up row by row; for example, the ¥30 row gives
            // 330.
            Assert.Equal(new[] { "¥6", "¥30", "¥68", "¥128", "¥328", "¥648" }, Tab<DiamondScreenViewModel>().GoodsCollections.Select(g => g.ExpendMoneyTextShow));
            Assert.Equal(new[] { 60, 330, 780, 1500, 4000, 8000 }, Tab<DiamondScreenViewModel>().GoodsCollections.Cast<DiamondGoodsItemViewModel>().Select(g => g.NormalGetCount));
            Assert.Equal(new[] { "newbie", "super" }, Tab<GiftBoxScreenViewModel>().GoodsCollections.Cast<GiftBoxGoodsItemViewModel>().Select(g => g.GiftBoxID));
            // The skin tab lists skins 6 and 7 and a third row whose SkinId is -1.
            Assert.Equal(new[] { 6, 7, -1 }, Tab<SnailSkinScreenViewModel>().GoodsCollections.Cast<ShopSkinGoodsItemViewModel>().Select(g => g.SkinId));
            Assert.All(ShopScreen.ShopScreens.SelectMany(s => s.GoodsCollections), g => Assert.Equal(ShopGType.CN, g.ExpendGType));
            // The six diamond rows in the view model must come with six row views in the scene.
            Assert.Equal(6, Object.FindObjectsOfType<DiamondGoodsItemView>().Length);
            Assert.Empty(GameWorld.Errors);
        }

        [Fact]
        public void Buying_diamonds_credits_them_only_when_the_payment_succeeds_here_and_on_the_server()
        {
            Menu.Start();
            // Picks the row with GoodsId 1, which the pay screen below must price at ¥30, the pack
            // of 330.
            var pack = Menu.View<DiamondGoodsItemView>(v => v.DiamondGoodsItem.GoodsId == 1);

            pack.BuyButton.onClick.Invoke();
            Assert.True(Menu.Screen<CNPayScreenViewModel>().IsActive);
            Assert.Equal("¥30", Menu.View<CNPayScreenView>().PriceText.text);
            // With PaymentsSucceed off, paying closes the pay screen and leaves the diamonds at
            // 20.
            Menu.Pay();
            Assert.Equal(20, Menu.Player.Diamond);
            Assert.False(Menu.Screen<CNPayScreenViewModel>().IsActive);

            // With payments on, the second buy succeeds: 20 + 330 = 350, locally, in the main
            // screen's CD and on the server.
            BillingTestSwitch.PaymentsSucceed = true;
            pack.BuyButton.onClick.Invoke();
            Menu.Pay(weChat: true);
            BillingTestSwitch.PaymentsSucceed = false;

            Assert.Equal(350, Menu.Player.Diamond);
            Assert.Equal(350, Menu.Screen<MainScreenViewModel>().CD);
            Assert.Equal(350, Menu.ServerBalance(PlayFabItemId.CURRENCY_DIAMOND));
        }

        [Fact]
        public void Closing_the_pay_screen_gives_the_payment_up()
        {
            Menu.Start();
            var pack = Tab<DiamondScreenViewModel>().GoodsCollections.Cast<DiamondGoodsItemViewModel>().First();
            // Payments succeed here, so only closing the pay screen can keep the diamonds at 20.
            BillingTestSwitch.PaymentsSucceed = true;

            pack.BuyShopGoodsCmd.OnNext(new BuyShopGoodsCmdCommand());
            // LimitBuy is set while the pack's order is open, and it must clear once the pay
            // screen is closed.
            Assert.True(pack.LimitBuy);
            Menu.View<CNPayScreenView>().CloseButton.onClick.Invoke();
            GameWorld.Step(90);
            BillingTestSwitch.PaymentsSucceed = false;

            Assert.False(Menu.Screen<CNPayScreenViewModel>().IsActive);
            Assert.False(pack.LimitBuy);
            Assert.Equal(20, Menu.Player.Diamond);
        }

        [Fact]
        public void The_plug_ins_answer_credits_the_order_that_was_sent_not_the_one_shown_since()
        {
            Menu.Start();
            var packs = Tab<DiamondScreenViewModel>().GoodsCollections.Cast<DiamondGoodsItemViewModel>().ToList();
            BillingTestSwitch.PaymentsSucceed = true;

            // Pack 0, worth 60, is sent to pay, then pack 1 is shown before the answer comes. Only
            // the sent order is credited, 20 + 60 = 80, and the pay screen stays open on pack 1's
            // ¥30.
            packs[0].BuyShopGoodsCmd.OnNext(new BuyShopGoodsCmdCommand());
            Menu.View<CNPayScreenView>().AliButton.onClick.Invoke();
            packs[1].BuyShopGoodsCmd.OnNext(new BuyShopGoodsCmdCommand());
            GameWorld.Step(90);
            BillingTestSwitch.PaymentsSucceed = false;

            Assert.Equal(20 + 60, Menu.Player.Diamond);
            Assert.True(Menu.Screen<CNPayScreenViewModel>().IsActive);
            Assert.Equal("¥30", Menu.Screen<CNPayScreenViewModel>().Price.Value);
        }

        [Fact]
        public void Buying_a_skin_through_the_pay_screen_gives_the_skin_here_and_on_the_server()
        {
            Menu.Start();
            // Skin 6 is shown by the pay screen at ¥12.
            var skin = Tab<SnailSkinScreenViewModel>().GoodsCollections.Cast<ShopSkinGoodsItemViewModel>().First(g => g.SkinId == 6);

            skin.BuyShopGoodsCmd.OnNext(new BuyShopGoodsCmdCommand());
            Assert.Equal("¥12", Menu.Screen<CNPayScreenViewModel>().Price.Value);
            // A failed payment comes first, then one that succeeds. The skin ends up owned locally
            // and in the server's skin array, while the diamonds stay at 20 because the skin is
            // paid through the pay screen.
            Menu.Pay();
            Assert.False(skin.IsOwn);

            BillingTestSwitch.PaymentsSucceed = true;
            skin.BuyShopGoodsCmd.OnNext(new BuyShopGoodsCmdCommand());
            Menu.Pay();
            BillingTestSwitch.PaymentsSucceed = false;

            Assert.True(skin.IsOwn);
            Assert.Contains(6, Menu.Player.OwnSnailSkinIdArray);
            Assert.Contains("6", Menu.ServerData(PlayFabItemId.OWN_SNAIL_SKIN_ID_ARRAY));
            Assert.Equal(20, Menu.Player.Diamond);
        }

        // The panel that pays diamonds for the tickets a replay lacks spends through MenuService.ChangeDiamond.
        static DiamondBuyTipPanelViewModel AskDiamondsFor(int diamonds, Action bought)
        {
            // The container command runs first. Then the cost, the screen to return to and the
            // callback are set, and only after that does IsActive show the panel.
            var panel = Menu.Screen<DiamondBuyTipPanelViewModel>();
            panel.ExecuteAddScreenUIContainerCmd();
            panel.NeedDiamondCount = diamonds;
            panel.FromScreenType = typeof(MainScreenViewModel);
            panel.BuyAction = bought;
            panel.IsActive = true;
            return panel;
        }

        [Fact]
        public void Spending_diamonds_saves_the_new_balance_and_a_save_the_server_refuses_takes_the_spend_back()
        {
            Menu.Start();
            var bought = 0;

            // Spending 15 of the 20 leaves 5, both locally and on the server.
            AskDiamondsFor(15, () => bought++);
            Menu.View<DiamondBuyTipPanelView>().button.onClick.Invoke();
            GameWorld.Step(90);
            Assert.Equal(1, bought);
            Assert.Equal(5, Menu.Player.Diamond);
            Assert.Equal(5, Menu.ServerBalance(PlayFabItemId.CURRENCY_DIAMOND));

            // After the server is reset, the spend of 5 shows 0 at once and the callback still
            // runs (bought is 2). Once the save has answered, the balance is back at 5.
            PlayFabServer.Reset();
            AskDiamondsFor(5, () => bought++);
            Menu.View<DiamondBuyTipPanelView>().button.onClick.Invoke();
            Assert.Equal(0, Menu.Player.Diamond);
            GameWorld.Step(90);
            Assert.Equal(2, bought);
            Assert.Equal(5, Menu.Player.Diamond);
        }

        [Fact]
        public void Short_of_diamonds_the_tip_leads_to_the_diamond_shop()
        {
            Menu.Start();
            var bought = false;

            // 50 is more than the 20 held, so the press shows the buy tip in its BuyDiamond state
            // instead of spending, and the callback never runs.
            AskDiamondsFor(50, () => bought = true);
            Menu.View<DiamondBuyTipPanelView>().button.onClick.Invoke();
            var tip = Menu.Screen<BuyTipScreenViewModel>();
            Assert.True(tip.IsActive);
            Assert.Equal(BuyTipState.BuyDiamond, tip.State);
            Assert.False(bought);

            // The tip's button closes the tip and opens the shop on the diamond tab, with the
            // balance unchanged.
            Menu.View<BuyTipScreenView>().TipButton.onClick.Invoke();
            GameWorld.Step(60);
            Assert.False(tip.IsActive);
            Assert.True(ShopScreen.IsActive);
            Assert.Equal(typeof(DiamondScreenViewModel), ShopScreen.CurrentType);
            Assert.Equal(20, Menu.Player.Diamond);
        }

        [Fact]
        public void The_free_diamonds_are_given_once_and_with_no_ad_to_double_them_the_tip_says_so()
        {
            Menu.Start();
            var main = Menu.Screen<MainScreenViewModel>();
            var screen = Menu.Screen<FreeDiamondGetScreenViewModel>();

            main.ExecuteGetFreeDiamondCmd();
            var view = Menu.View<FreeDiamondGetScreenView>();
            Assert.True(screen.IsActive);
            Assert.Equal("20", view.DoubleDescribeText.text);

            // With no ad to watch, the double button only shows the LOC_AdsMore tip and gives
            // nothing.
            view.DoublePayButton.onClick.Invoke();
            Assert.True(Menu.Screen<TipScreenViewModel>().IsActive);
            Assert.Equal("LOC_AdsMore", Menu.Screen<TipScreenViewModel>().Discribe);
            Assert.Equal(20, Menu.Player.Diamond);

            // The free button gives 10, so 20 + 10 = 30. Afterwards no ad ticket can be had and
            // the main screen hides its free diamond button, so the gift comes only once.
            view.FreeGetButton.onClick.Invoke();
            GameWorld.Step(90);
            Assert.False(screen.IsActive);
            Assert.Equal(30, Menu.Player.Diamond);
            Assert.Equal(30, Menu.ServerBalance(PlayFabItemId.CURRENCY_DIAMOND));
            Assert.False(MenuService.Instance.CanWatchAdsGetTicket());
            Assert.False(main.ShowFreeDiamondButton.Value);
        }

        [Fact]
        public void A_compound_prop_brews_from_full_energy_and_is_taken_when_its_time_is_up_or_paid_for_with_diamonds()
        {
            Menu.Start();
            // BViewModel starts Disabled at the player's starting energy.
            var infinite = Menu.Screen<RoleScreenViewModel>().BViewModel;
            Assert.Equal(CompoundState.Disable, infinite.CompoundState);

            // At 100 energy, ExecuteUpdateCmd re-reads GBPower and moves the state to NotStart.
            Menu.Player.GBPower = 100;
            infinite.ExecuteUpdateCmd();
            Assert.Equal(CompoundState.NotStart, infinite.CompoundState);
            // Brewing spends all the energy and enters Progress, with NeedGD at 5 diamonds to
            // finish it early.
            infinite.FreeCreateCmd.OnNext(new FreeCreateCmdCommand());
            GameWorld.Step(70);
            Assert.Equal(CompoundState.Progress, infinite.CompoundState);
            Assert.Equal(0, Menu.Player.GBPower);
            Assert.Equal(5, infinite.NeedGD);

            // The start time is moved 61 minutes back, in FileTime text, so the next frames see
            // the time as up and mark the prop Complete.
            Menu.Player.GBCreateStartTime = DateTime.Now.AddMinutes(-61).ToFileTime().ToString();
            GameWorld.Step(70);
            Assert.Equal(CompoundState.Complete, infinite.CompoundState);
            // Taking the finished prop adds 3 to GB3.
            infinite.ExecuteClickGetItemCmd();
            GameWorld.Step(70);
            Assert.Equal(3, Menu.Player.GB3);

            Menu.Player.GBPower = 100;
            infinite.ExecuteUpdateCmd();
            infinite.FreeCreateCmd.OnNext(new FreeCreateCmdCommand());
            GameWorld.Step(70);
            // The second brew is finished with diamonds: 20 - 5 = 15 and GB3 3 + 3 = 6, with both
            // values also on the server.
            infinite.ExecutePayCreateCmd(b => { });
            GameWorld.Step(130);
            Assert.Equal(6, Menu.Player.GB3);
            Assert.Equal(15, Menu.Player.Diamond);
            Assert.Equal(15, Menu.ServerBalance(PlayFabItemId.CURRENCY_DIAMOND));
            Assert.Equal("6", Menu.ServerData(PlayFabItemId.GROCERIES_B_3));
        }

        [Fact]
        public void Restoring_purchases_is_hidden_on_the_phone_platform_and_restores_nothing()
        {
            Menu.Start();
            var settings = Menu.View<SettingScreenView>();
            // The RestoreTransaction object is hidden, yet the button's handler is still invoked
            // to check that it grants neither diamonds nor skins.
            Assert.False(settings.ScreenUIContainer.transform.Find("RestoreTransaction").gameObject.activeSelf);

            settings.RestoreButton.onClick.Invoke();
            GameWorld.Step(90);
            Assert.Equal(20, Menu.Player.Diamond);
            Assert.False(Menu.Player.OwnAllSanilSkin);
            Assert.Empty(GameWorld.Errors);
        }
    }
}
