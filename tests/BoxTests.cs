// Treasure boxes (area 13): earning them, the three slots, opening over time or for diamonds, collecting and doubling
// the gifts, gift packs and the open-box tutorial.
using System;
using System.Collections.Generic;
using System.Linq;
using RenleDor.AEX;
using Xunit;

namespace AEX.Tests
{
    /// <summary>
    /// Drives the treasure-box flow through the menu's screens and views, checking the player's
    /// local counters and the server's data together. EarnBoxes adds stage boxes through
    /// MenuService and steps the world so the first box starts opening. Props takes a snapshot of
    /// nine counters in the same order as Gifts. Added turns a snapshot and the gifts an open-box
    /// screen lists into the counters expected afterwards. Time passing is simulated by moving
    /// LastOpenBoxStartTime back, then stepping and refreshing the role screen before reading
    /// slots.
    /// </summary>
    public class BoxTests
    {
        /// <summary>
        /// Read fresh on each access, so after the world steps it reflects the TaskManager's
        /// current task and box state.
        /// </summary>
        static TaskData Chests { get { return TaskManager.Instance.data; } }

        /// <summary>
        /// Slot 0 is the first slot, the one whose box starts opening first in the earliest test.
        /// </summary>
        static OpenBoxItemView Slot(int index) { return Menu.View<OpenBoxItemView>(v => v.OpenBoxItem.Index == index); }

        static OpenBoxScreenViewModel OpenBoxScreen { get { return Menu.Screen<OpenBoxScreenViewModel>(); } }

        // Boxes of won stages in the store (stages 5, 10, 15... give one each), the first opening a second later.
        static void EarnBoxes(int count)
        {
            // Stage numbers go 5, 10, 15 and so on; for a count of 3 that is stages 5, 10 and 15.
            // A repeated stage and stage 6 both return false in the first test, so each call is
            // asserted true to catch a box that was not added.
            for (int i = 1; i <= count; i++) Assert.True(MenuService.Instance.AddStageBoxData(5 * i));
            // Stepping lets the game start opening the first box before any slot is read.
            GameWorld.Step(70);
            // Refreshes the role screen's slot items so Slot(i) shows the new boxes.
            Menu.Screen<RoleScreenViewModel>().ExecuteRefreshBox();
        }

        // What a box's gifts add to: tickets, the three energies and props, diamonds, lives, skins.
        static readonly string[] Gifts = { "ticket", "ticket_frag", "infinite", "infinite_frag", "explorer", "explorer_frag", "diamond", "physics", "skin" };

        /// <summary>
        /// Index i of the result is the counter for gift id Gifts[i]. Index 6 is diamonds, which
        /// tests read on its own, and index 8 is the number of owned skins.
        /// </summary>
        static int[] Props()
        {
            var p = Menu.Player;
            return new[] { p.GA3, p.GAPower, p.GB3, p.GBPower, p.GC3, p.GCPower, p.Diamond, p.Physical, p.OwnSnailSkinIdArray.Count };
        }

        // the gifts given times over; a skin is had once
        static int[] Added(int[] before, List<Treasure> gifts, int times = 1)
        {
            // Cloned so the snapshot passed in stays unchanged for later comparisons.
            var after = (int[])before.Clone();
            // Array.IndexOf returns -1 for an id missing from Gifts, and indexing with it throws.
            // Example: gifts diamond×2 and skin×1 with times 2 add 4 at index 6 and 1 at index 8.
            foreach (var gift in gifts) after[Array.IndexOf(Gifts, gift.id)] += gift.id == "skin" ? gift.count : gift.count * times;
            return after;
        }

        // The open-box screen shows the gifts one after another, then its buttons; its close button collects them.
        static void ShowGifts()
        {
            // The close button only appears after every gift has been revealed, so waiting for it
            // is the point at which GiftArray and the counters are final; the wait is capped at
            // 600 steps.
            GameWorld.StepUntil(() => OpenBoxScreen.IsActive && Menu.View<OpenBoxScreenView>().CloseButton.gameObject.activeSelf, 600);
        }

        [Fact]
        public void A_won_stage_gives_its_box_once_and_the_first_box_starts_opening()
        {
            Menu.Start();

            // The first call for stage 5 adds its box; repeating stage 5 returns false, and stage
            // 6 gives no box.
            Assert.True(MenuService.Instance.AddStageBoxData(5));
            Assert.False(MenuService.Instance.AddStageBoxData(5));
            Assert.False(MenuService.Instance.AddStageBoxData(6));
            GameWorld.Step(130);

            Assert.Single(Chests.treasureChestsItems);
            Assert.True(Menu.Player.IsOpeningBox);
            // The stage given is recorded on the server in the task data's stageTCAlreadyHave
            // list.
            Assert.Contains("\"stageTCAlreadyHave\":[5]", Menu.ServerData(PlayFabItemId.TASK_DATA));
            Menu.Screen<RoleScreenViewModel>().ExecuteRefreshBox();
            Assert.Equal(OpenBoxState.OpenNotComplete, Slot(0).OpenBoxItem.OpenBoxItemState);
            // About 3600 seconds remain, and the range allows for the steps already taken. The
            // next test confirms the length: going back 90 minutes opens one box and leaves 1800.
            Assert.InRange(Slot(0).OpenBoxItem.RemainTime, 3590, 3600);
            Assert.Equal(OpenBoxState.NoneBox, Slot(1).OpenBoxItem.OpenBoxItemState);
        }

        // A player at level 6, whose tasks start with the main screen, with the three slots full and a task done.
        static BoxTipScreenViewModel TaskBoxWithSlotsFull()
        {
            // Starting at level_006 gives the player tasks; the wait ends once the task status
            // becomes IN_PROGRESS.
            Menu.Start(new Dictionary<string, string> { { PlayFabItemId.CURRENT_STAGE_ID, "level_006" } });
            GameWorld.StepUntil(() => Chests.status == TaskStatus.IN_PROGRESS);
            // All three slots are filled, so the task's box has no room.
            EarnBoxes(3);
            var task = Chests.taskItems[0];
            while (Chests.status == TaskStatus.IN_PROGRESS) TaskManager.Instance.IncreaseTaskValue(task.task_id);
            // Claiming the task award with the slots full shows the box tip for a Task box instead
            // of placing the box.
            Menu.Screen<MainScreenViewModel>().ExecuteGetTaskAwardCmd();
            var tip = Menu.Screen<BoxTipScreenViewModel>();
            Assert.True(tip.IsActive);
            Assert.Equal(BoxType.Task, tip.CurrentBoxType);
            return tip;
        }

        [Fact]
        public void With_the_three_slots_full_a_tasks_box_can_be_given_up()
        {
            var tip = TaskBoxWithSlotsFull();

            Menu.View<BoxTipScreenView>().GiveUpButton.onClick.Invoke();
            GameWorld.Step(70);
            Assert.False(tip.IsActive);
            // The slot boxes stay, no box is left waiting, and the task moves on to wait for the
            // daily refresh.
            Assert.Equal(3, Chests.treasureChestsItems.Count);
            Assert.Empty(Chests.PreTreasureChestsItems);
            Assert.Equal(TaskStatus.WAIT_DAILY_REFRESH, Chests.status);
        }

        [Fact]
        public void With_the_three_slots_full_a_tasks_box_is_kept_by_opening_one_for_diamonds()
        {
            TaskBoxWithSlotsFull();

            // Opening a slot's box from the tip pays diamonds for it. The count staying at 3
            // afterwards shows the task's box took the freed slot.
            Slot(0).BoxTipItem.OpenBoxButton.onClick.Invoke();
            ShowGifts();
            var gifts = OpenBoxScreen.GiftArray;
            Menu.View<OpenBoxScreenView>().CloseButton.onClick.Invoke();
            GameWorld.StepUntil(() => !OpenBoxScreen.IsActive, 600);
            // Extra steps let the diamond balance reach the server after the screen closes.
            GameWorld.Step(120);
            Assert.Equal(3, Chests.treasureChestsItems.Count);
            Assert.Empty(Chests.PreTreasureChestsItems);
            // 20 diamonds to start, minus 5 for opening at once, plus any diamonds among the
            // gifts. Added on an all-zero array gives just the gifts' own counts, and index 6 is
            // diamonds.
            Assert.Equal(20 - 5 + Added(new int[9], gifts)[6], Menu.ServerBalance(PlayFabItemId.CURRENCY_DIAMOND));
        }

        [Fact]
        public void Boxes_open_one_after_another_even_while_the_game_is_away()
        {
            Menu.Start();
            EarnBoxes(3);
            Assert.Equal(0, Menu.Player.HaveOpenedBoxCount);

            // Moving the start back 90 minutes finishes the first box's 60 minutes and leaves 30
            // of the second's, hence 1790 to 1800 seconds.
            Menu.Player.LastOpenBoxStartTime = DateTime.FromFileTime(Menu.Player.LastOpenBoxStartTime).AddMinutes(-90).ToFileTime();
            GameWorld.Step(70);
            Assert.Equal(1, Menu.Player.HaveOpenedBoxCount);
            Assert.InRange(OpenBoxManager.Instance.RemainTime, 1790, 1800);

            // Three more hours cover the rest, so every box completes and nothing is left opening.
            Menu.Player.LastOpenBoxStartTime = DateTime.FromFileTime(Menu.Player.LastOpenBoxStartTime).AddHours(-3).ToFileTime();
            GameWorld.Step(70);
            Assert.Equal(3, Menu.Player.HaveOpenedBoxCount);
            Assert.False(Menu.Player.IsOpeningBox);
            Menu.Screen<RoleScreenViewModel>().ExecuteRefreshBox();
            Assert.All(Menu.Screen<RoleScreenViewModel>().OpenBoxItemCollection, b => Assert.Equal(OpenBoxState.OpenComplete, b.OpenBoxItemState));
            // The opened count reaches the server later than the local one, so this waits for the
            // string "3".
            GameWorld.StepUntil(() => Menu.ServerData(PlayFabItemId.HAVE_OPENED_BOX_COUNT) == "3", 300);
        }

        [Fact]
        public void Opening_a_box_at_once_costs_diamonds_by_the_time_left_and_short_of_them_the_tip_shows()
        {
            Menu.Start();
            EarnBoxes(2);
            // An unopened box in slot 0 costs 5 diamonds to open at once.
            Assert.Equal(5, Slot(0).OpenBoxItem.NeedDiamond);

            var before = Props();
            Slot(0).RoleBoxItem.OpenBoxButton.onClick.Invoke();
            ShowGifts();
            Assert.Single(Chests.treasureChestsItems);
            var expected = Added(before, OpenBoxScreen.GiftArray);
            // The 5 diamonds paid come off the diamonds the gifts added.
            expected[6] -= 5;
            Assert.Equal(expected, Props());

            Menu.View<OpenBoxScreenView>().CloseButton.onClick.Invoke();
            GameWorld.StepUntil(() => !OpenBoxScreen.IsActive, 600);
            GameWorld.Step(70);
            // After closing, the server's diamond balance matches the local one, payment and gifts
            // included.
            Assert.Equal(expected[6], Menu.ServerBalance(PlayFabItemId.CURRENCY_DIAMOND));

            // With no diamonds, paying for the remaining box shows the buy tip, and the box stays
            // in its slot.
            Menu.Player.Diamond = 0;
            Menu.Screen<RoleScreenViewModel>().ExecuteRefreshBox();
            Menu.Screen<RoleScreenViewModel>().ExecutePayForCollectBoxCmd();
            Assert.True(Menu.Screen<BuyTipScreenViewModel>().IsActive);
            Assert.Single(Chests.treasureChestsItems);
        }

        [Fact]
        public void Collecting_an_opened_box_shows_its_gifts_and_adds_them_here_and_on_the_server()
        {
            Menu.Start();
            EarnBoxes(1);
            // One hour back is the full opening time, so the single box completes.
            Menu.Player.LastOpenBoxStartTime = DateTime.FromFileTime(Menu.Player.LastOpenBoxStartTime).AddHours(-1).ToFileTime();
            GameWorld.Step(70);
            Menu.Screen<RoleScreenViewModel>().ExecuteRefreshBox();
            Assert.Equal(OpenBoxState.OpenComplete, Slot(0).OpenBoxItem.OpenBoxItemState);

            var before = Props();
            Slot(0).RoleBoxItem.OpenBoxButton.onClick.Invoke();
            ShowGifts();
            // A box gives one to three gifts, and they are added as soon as they are shown, before
            // the close button is pressed.
            Assert.InRange(OpenBoxScreen.GiftArray.Count, 1, 3);
            Assert.Equal(Added(before, OpenBoxScreen.GiftArray), Props());
            Assert.Empty(Chests.treasureChestsItems);
            // The opened count drops back to 0 once the only opened box is collected.
            Assert.Equal(0, Menu.Player.HaveOpenedBoxCount);

            Menu.View<OpenBoxScreenView>().CloseButton.onClick.Invoke();
            GameWorld.StepUntil(() => !OpenBoxScreen.IsActive, 600);
            GameWorld.Step(70);
            // Closing returns to the main screen, and the server's diamonds then match the local
            // ones.
            Assert.True(Menu.Screen<MainScreenViewModel>().IsActive);
            Assert.Equal(Props()[6], Menu.ServerBalance(PlayFabItemId.CURRENCY_DIAMOND));
        }

        [Fact]
        public void Doubling_a_boxs_gifts_is_paid_through_the_pay_screen()
        {
            Menu.Start();
            EarnBoxes(1);
            Menu.Player.LastOpenBoxStartTime = DateTime.FromFileTime(Menu.Player.LastOpenBoxStartTime).AddHours(-1).ToFileTime();
            GameWorld.Step(70);
            Menu.Screen<RoleScreenViewModel>().ExecuteRefreshBox();
            var before = Props();
            Slot(0).RoleBoxItem.OpenBoxButton.onClick.Invoke();
            ShowGifts();
            var view = Menu.View<OpenBoxScreenView>();

            // The double button opens the pay screen at ¥3. While
            // BillingTestSwitch.PaymentsSucceed is false, Pay leaves the counters as they were
            // after collecting.
            view.WatchAdsButton.onClick.Invoke();
            Assert.Equal("¥3", Menu.Screen<CNPayScreenViewModel>().Price.Value);
            Menu.Pay();
            Assert.Equal(Added(before, OpenBoxScreen.GiftArray), Props());

            // With payments succeeding the gifts are added a second time, except a skin, which
            // Added counts once. The static switch is reset so later tests start with payments
            // failing.
            BillingTestSwitch.PaymentsSucceed = true;
            view.WatchAdsButton.onClick.Invoke();
            Menu.Pay();
            BillingTestSwitch.PaymentsSucceed = false;
            Assert.Equal(Added(before, OpenBoxScreen.GiftArray, 2), Props());
        }

        [Fact]
        public void Buying_a_gift_pack_gives_its_props_and_lives_once_paid()
        {
            Menu.Start();
            Menu.Screen<MainScreenViewModel>().ExecuteOpenGiftScreenCmd();
            var newbie = Menu.View<GiftBoxGoodsItemView>(v => v.GiftBoxGoodsItem.GiftBoxID == "newbie");

            newbie.BuyButton.onClick.Invoke();
            Assert.Equal("¥6", Menu.Screen<CNPayScreenViewModel>().Price.Value);
            Menu.Pay();
            // With payments failing, the pack gives nothing.
            Assert.Equal(0, Menu.Player.GA3);

            BillingTestSwitch.PaymentsSucceed = true;
            newbie.BuyButton.onClick.Invoke();
            Menu.Pay();
            BillingTestSwitch.PaymentsSucceed = false;

            // Once paid, the newbie pack leaves 3, 1 and 1 of the three props and 20 lives.
            Assert.Equal(new[] { 3, 1, 1, 20 }, new[] { Menu.Player.GA3, Menu.Player.GB3, Menu.Player.GC3, Menu.Player.Physical });
            Assert.Equal(20, Menu.ServerBalance(PlayFabItemId.CURRENCY_PHYSICAL));
            // The first prop's count is also stored on the server as a string.
            Assert.Equal("3", Menu.ServerData(PlayFabItemId.GROCERIES_A_3));
        }

        [Fact]
        public void After_the_pre_tutorial_levels_the_open_box_tutorial_opens_the_tutorials_box_gift_by_gift_and_counts_it_given()
        {
            // a new player, who has not had the tutorial's box, presses the map's tutorial button and plays the six levels
            Menu.Start(new Dictionary<string, string> { { MiscUserDataManager.key, "{\"TutorialTCAlreadyGet\":0}" } });
            // The tutorial popup is resolved by name before play, so its tip and state can be read
            // once the tutorial runs.
            var popup = GameWorld.Resolve<TutorialPopupScreenViewModel>("TutorialPopupScreen");
            var before = Props();
            // The tutorial node's button is the one in its children.
            Menu.View<LevelSelectScreenView>().TutorialNode.GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
            // Each of the six levels is won by having the ball meet the target; the steps around
            // it let the level load and then finish.
            for (int level = 0; level < 6; level++)
            {
                GameWorld.Step(120);
                Playing.BallMeets(Playing.View<TargetObjectView>());
                GameWorld.Step(60);
            }

            GameWorld.StepUntil(() => OpenBoxScreen.IsActive && popup.IsActive, 600);
            // the box the HUD flew in (its clone on the menu canvas) has given way to the open-box screen
            Assert.Null(UnityEngine.GameObject.Find(Menu.View<GameHudScreenView>().BoxImage.name + "(Clone)"));
            // The gifts are already added when the screen opens, and the tutorial's box never
            // takes a slot.
            Assert.Equal(Added(before, OpenBoxScreen.GiftArray), Props());
            Assert.Empty(Chests.treasureChestsItems);
            // Each BindAction moves the tutorial on by one gift; CurrentStep must equal the loop
            // count, and each tip is an open-box tutorial text.
            for (int step = 0; step < OpenBoxScreen.GiftArray.Count; step++)
            {
                Assert.Equal(step, OpenBoxScreen.CurrentStep);
                Assert.StartsWith("Tutorial/LOC_OpenBox_", popup.ShowTip);
                popup.BindAction();
                GameWorld.Step(90);
            }
            // After the last gift the tutorial box counts as given, both locally and in the misc
            // user data on the server.
            Assert.True(TutorialTC.My.IsAlreadyGet());
            Assert.Contains("\"TutorialTCAlreadyGet\":1", Menu.ServerData(MiscUserDataManager.key));
        }
    }
}
