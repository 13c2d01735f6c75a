/*
 * Moves one treasure-box slot, identified by viewModel.Index, through its states: a free timed
 * opening, a countdown, paying diamonds to finish early, and collecting the rewards. Per-slot
 * state (has box, is opening, start time, remaining time, diamond cost) lives in MenuService.
 * RefreshOpenBoxItem reads that state back into the view model and picks the shown OpenBoxState.
 * Collecting clears the slot, takes the rewards from TaskManager and publishes one bonus command
 * per reward. It then queues a timed sequence on AnimationContinu that hides the main screens,
 * shows OpenBoxScreen and its gifts, and restores the screens. Most state changes end by
 * publishing D_Save.
 */
using System;
using System.Collections.Generic;
using uFrame.IOC;
using UnityEngine;
using UniRx;
using Action = System.Action;

namespace RenleDor.AEX
{
    public class OpenBoxItemController : OpenBoxItemControllerBase {
        /// <summary>
        /// Injected by the uFrame container; RefreshOpenBoxItem uses it to register the per-slot
        /// countdown callbacks.
        /// </summary>
        [Inject]
        public TimeService timeService;
        /// <summary>
        /// Injected; both pay handlers check and debit its UserCommonInfo.Diamond balance.
        /// </summary>
        [Inject]
        public DataService dataService;
        
        public OpenBoxItemController() {
        }

        public override void InitializeOpenBoxItem(OpenBoxItemViewModel viewModel)
        {
            base.InitializeOpenBoxItem(viewModel);
        }

        /// <summary>
        /// Starts the free timed opening only when the slot holds a box that is not already
        /// opening. Otherwise it does nothing, so a repeated tap does not restart the timer.
        /// </summary>
        public override void OpenBoxFree(OpenBoxItemViewModel viewModel)
        {
            base.OpenBoxFree(viewModel);

            if(!viewModel.IsOpeningBox && viewModel.IsHaveBox)
            {
                // The slot is first marked as started now and flagged as opening in MenuService.
                // The view model's time and cost are then read back from MenuService rather than
                // computed here.
                MenuService.Instance.SetOpenBoxStartTime(viewModel.Index, MenuService.OpenBoxStartTimeType.Now);
                MenuService.Instance.SetOpenBoxIsOpening(viewModel.Index, true);
                viewModel.RemainTime = MenuService.Instance.GetOpenBoxRemainTime(viewModel.Index);
                viewModel.NeedDiamond = MenuService.Instance.GetOpenBoxNeedDiamond(viewModel.Index);
                Debug.Log(string.Format("<color=#ffa500ff>{0}</color>", "开启打开宝箱"));

                // RefreshScreenCommand lets the screens redraw the new state, and D_Save persists
                // it.
                Publish(new RefreshScreenCommand());
                Publish(new D_Save());
            }
        }

        /// <summary>
        /// Finishes an opening early for diamonds. It does nothing unless MenuService reports the
        /// slot as opening. The cost is re-read at the moment of payment instead of trusting the
        /// value already on the view model.
        /// </summary>
        public override void PayForOpenBox(OpenBoxItemViewModel viewModel)
        {
            base.PayForOpenBox(viewModel);

            if (MenuService.Instance.GetOpenBoxIsOpening(viewModel.Index))
            {
                viewModel.RemainTime = MenuService.Instance.GetOpenBoxRemainTime(viewModel.Index);
                viewModel.NeedDiamond = MenuService.Instance.GetOpenBoxNeedDiamond(viewModel.Index);

                // The test is >=, so an exact balance is enough. With 50 diamonds and NeedDiamond
                // 30, the balance drops to 20 and collection goes ahead. With NeedDiamond 60,
                // nothing is debited and the buy-diamond tip opens instead.
                if (dataService.UserCommonInfo.Diamond >= viewModel.NeedDiamond)
                {
                    dataService.UserCommonInfo.Diamond -= viewModel.NeedDiamond;

                    MenuService.Instance.RefreshMainScreenDataAndPlayAnim(FlyObjectType.CD);
                    OpenBoxManager.Instance.TryCollectBox(true);

                    // The spend is reported with the same NeedDiamond that was just debited,
                    // tagged as an opening from the treasure page.
                    var cmd = new ConsumeDiamondsCommand();
                    cmd.itemToConsume = ConsumeItem.OpenBoxInTreasurePage;
                    cmd.diamondsCount = viewModel.NeedDiamond;

                    Publish(cmd);

                    // Runs this view model's CollectBox command. CollectBox needs the slot still
                    // marked as opening, and nothing above clears that flag.
                    viewModel.ExecuteCollectBox();
                    Publish(new D_Save());
                }
                else
                {
                    // Not enough diamonds: opens the buy-tip screen in diamond mode, with
                    // CenterScreenViewModel as the screen it came from.
                    RequestOpenBuyTipScreenCommand cmd = new RequestOpenBuyTipScreenCommand();
                    cmd.State = BuyTipState.BuyDiamond;
                    cmd.FromScreenType = typeof(CenterScreenViewModel);
                    Publish(cmd);
                }
            }
        }

        /// <summary>
        /// Turns each reward into one BonusAssetsCommand with source Box and the treasure's count,
        /// in list order. For example, [diamond×5, ticket_frag×2] publishes Diamond 5 and then
        /// Energy_Blue 2. An empty list publishes nothing.
        /// </summary>
        public void SetTreasureArrayToBonusAssetsCommand(List<Treasure> treasures)
        {
            for (int i = 0; i < treasures.Count; i++)
            {
                Treasure treasure = treasures[i];

                // The three fragment ids map to the Energy_* items, not to their whole
                // counterparts; for example, ticket_frag becomes Energy_Blue.
                switch (treasure.id)
                {
                    case "ticket":
                        {
                            BonusAssetsCommand cmd = new BonusAssetsCommand();
                            cmd.fromSource = SourceItem.Box;
                            cmd.item = BonusItem.Ticket;
                            cmd.count = treasure.count;
                            Publish(cmd);
                            break;
                        }
                    case "ticket_frag":
                        {
                            BonusAssetsCommand cmd = new BonusAssetsCommand();
                            cmd.fromSource = SourceItem.Box;
                            cmd.item = BonusItem.Energy_Blue;
                            cmd.count = treasure.count;
                            Publish(cmd);
                            break;
                        }
                    case "infinite":
                        {
                            BonusAssetsCommand cmd = new BonusAssetsCommand();
                            cmd.fromSource = SourceItem.Box;
                            cmd.item = BonusItem.UnlimitedLives;
                            cmd.count = treasure.count;
                            Publish(cmd);
                            break;
                        }
                    case "infinite_frag":
                        {
                            BonusAssetsCommand cmd = new BonusAssetsCommand();
                            cmd.fromSource = SourceItem.Box;
                            cmd.item = BonusItem.Energy_Red;
                            cmd.count = treasure.count;
                            Publish(cmd);
                            break;
                        }
                    case "explorer":
                        {
                            BonusAssetsCommand cmd = new BonusAssetsCommand();
                            cmd.fromSource = SourceItem.Box;
                            cmd.item = BonusItem.Lighthouse;
                            cmd.count = treasure.count;
                            Publish(cmd);
                            break;
                        }
                    case "explorer_frag":
                        {
                            BonusAssetsCommand cmd = new BonusAssetsCommand();
                            cmd.fromSource = SourceItem.Box;
                            cmd.item = BonusItem.Energy_Yellow;
                            cmd.count = treasure.count;
                            Publish(cmd);
                            break;
                        }
                    case "diamond":
                        {
                            BonusAssetsCommand cmd = new BonusAssetsCommand();
                            cmd.fromSource = SourceItem.Box;
                            cmd.item = BonusItem.Diamond;
                            cmd.count = treasure.count;
                            Publish(cmd);
                            break;
                        }
                    case "physics":
                        {
                            BonusAssetsCommand cmd = new BonusAssetsCommand();
                            cmd.fromSource = SourceItem.Box;
                            cmd.item = BonusItem.Life;
                            cmd.count = treasure.count;
                            Publish(cmd);
                            break;
                        }
                    // An id not listed above produces no command and no error.
                    default:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Empties a slot whose opening is under way and plays the reward sequence. If MenuService
        /// does not report the slot as opening, nothing happens at all, including the save.
        /// </summary>
        public override void CollectBox(OpenBoxItemViewModel viewModel)
        {
            base.CollectBox(viewModel);

            if (MenuService.Instance.GetOpenBoxIsOpening(viewModel.Index))
            {
                // The slot is cleared in MenuService (start time zeroed, not opening, no box), so
                // a later RefreshOpenBoxItem reads it as empty.
                viewModel.OpenBoxItemState = OpenBoxState.NoneBox;

                MenuService.Instance.SetOpenBoxStartTime(viewModel.Index, MenuService.OpenBoxStartTimeType.Zero);
                MenuService.Instance.SetOpenBoxIsOpening(viewModel.Index, false);
                MenuService.Instance.SetBoxItemHaveBox(viewModel.Index, false);

                // OpenedBoxCount is lowered only when MenuService reports this slot's opening as
                // complete. An incomplete slot leaves the count unchanged.
                if (MenuService.Instance.GetBoxOpenComplete(viewModel.Index))
                {
                    OpenBoxManager.Instance.OpenedBoxCount --;
                }

                #region RewardScreen
                // The reward screen's UI container is created only on first use, guarded by
                // HaveScreenUIContent.
                OpenBoxScreenViewModel openBoxScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(OpenBoxScreenViewModel)) as OpenBoxScreenViewModel;

                if (!openBoxScreen.HaveScreenUIContent)
                {
                    openBoxScreen.ExecuteAddScreenUIContainerCmd();
                }

                // The same reward list is both shown on OpenBoxScreen and granted through bonus
                // commands. The grants are published now, before any queued animation runs.
                openBoxScreen.GiftArray = TaskManager.Instance.OpenFirstTreasureChests();
                SetTreasureArrayToBonusAssetsCommand(openBoxScreen.GiftArray);

                CenterScreenViewModel centerScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(CenterScreenViewModel)) as CenterScreenViewModel;
                MainScreenViewModel mainScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
                // Four actions are queued on AnimationContinu in this order, with delay values 0,
                // 0.5, 0.4 and 0.5. They hide the center screen, main screen and in-GUI character;
                // show OpenBoxScreen; start the gift display; and finally restore the screens.
                AnimationContinu.GetInstance().AddAction(() =>
                {
                    centerScreen.IsActive = false;

                    RequestCharacterInGUICommand cmd = new RequestCharacterInGUICommand();
                    cmd.GUIHolderFlag = "Hide";
                    cmd.AnimationSequenceFlag = "Hide";
                    Publish(cmd);

                    mainScreen.IsFixed = false;
                    mainScreen.IsActive = false;
                }, 0);

                AnimationContinu.GetInstance().AddAction(() =>
                {
                    openBoxScreen.IsActive = true;
                }, 0.5f);

                AnimationContinu.GetInstance().AddAction(() =>
                {
                    openBoxScreen.ExecuteShowGiftCmd();
                }, 0.4f);

                // Restores the screens hidden by the first action and fixes the main screen again.
                // RefreshScreenCommand makes the slots redraw without the collected box.
                AnimationContinu.GetInstance().AddAction(() =>
                {
                    openBoxScreen.IsActive = false;
                    mainScreen.IsActive = true;
                    mainScreen.IsFixed = true;
                    centerScreen.IsActive = true;
                    Publish(new RefreshScreenCommand());
                }, 0.5f, false);
                #endregion

                // The save is published at once, before the queued actions have run.
                Publish(new D_Save());
            }
        }

        /// <summary>
        /// Copies the slot's state from MenuService into the view model and derives
        /// OpenBoxItemState from it. Changes made by the other handlers here become visible on the
        /// next refresh.
        /// </summary>
        public override void RefreshOpenBoxItem(OpenBoxItemViewModel viewModel)
        {
            base.RefreshOpenBoxItem(viewModel);

            viewModel.IsHaveBox = MenuService.Instance.GetBoxItemHaveBox(viewModel.Index);

            // A slot without a box must not stay flagged as opening, so any leftover flag is
            // cleared. D_Save is published on every refresh of an empty slot, even when nothing
            // changed.
            if (!viewModel.IsHaveBox)
            {
                if (MenuService.Instance.GetOpenBoxIsOpening(viewModel.Index))
                {
                    MenuService.Instance.SetOpenBoxIsOpening(viewModel.Index, false);
                }
                Publish(new D_Save());
            }

            viewModel.IsOpeningBox = MenuService.Instance.GetOpenBoxIsOpening(viewModel.Index);

            if (viewModel.IsOpeningBox)
            {
                viewModel.RemainTime = MenuService.Instance.GetOpenBoxRemainTime(viewModel.Index);
                viewModel.NeedDiamond = MenuService.Instance.GetOpenBoxNeedDiamond(viewModel.Index);

                // With time left, a timer is registered under the key "OpenBox" plus the index,
                // for example "OpenBox2" for slot 2. Its first delegate updates time and cost and
                // returns true once RemainTime is zero or less. Its second delegate asks the role
                // screen to refresh its boxes.
                if (viewModel.RemainTime > 0)
                {
                    timeService.AddTimerAction("OpenBox" + viewModel.Index, new TimerAction(
                        () =>
                        {
                            viewModel.RemainTime = MenuService.Instance.GetOpenBoxRemainTime(viewModel.Index);
                            viewModel.NeedDiamond = MenuService.Instance.GetOpenBoxNeedDiamond(viewModel.Index);

                            if (viewModel.RemainTime <= 0)
                            {
                                return true;
                            }

                            return false;
                        },
                        () =>
                        {
                            RoleScreenViewModel roleSrceen = MenuService.Instance.GetCenterScreenSubScreen(typeof(RoleScreenViewModel)) as RoleScreenViewModel;
                            roleSrceen.ExecuteRefreshBox();
                        }));
                }
            }

            // States are checked in this order. Opening with time left gives OpenNotComplete, and
            // opening with none left gives OpenComplete. Not opening with a box and CanOpenBox
            // false gives CanNotOpen, and no box gives NoneBox. Any remaining case also gives
            // CanNotOpen.
            if (viewModel.IsOpeningBox)
            {
                if (viewModel.RemainTime > 0)
                {
                    viewModel.OpenBoxItemState = OpenBoxState.OpenNotComplete;
                }
                else
                {
                    viewModel.OpenBoxItemState = OpenBoxState.OpenComplete;
                }
            }
            else if (!viewModel.CanOpenBox && viewModel.IsHaveBox)
            {
                viewModel.OpenBoxItemState = OpenBoxState.CanNotOpen;
            }
            else if (!viewModel.IsHaveBox)
            {
                viewModel.OpenBoxItemState = OpenBoxState.NoneBox;
            }
            else
            {
                viewModel.OpenBoxItemState = OpenBoxState.CanNotOpen;
            }
        }

        /// <summary>
        /// When TaskManager holds fewer than three stored treasure chests, this hides the box-tip
        /// screen if that screen is active. With three or more chests it does nothing beyond the
        /// base call.
        /// </summary>
        public override void GetTemporaryBox(OpenBoxItemViewModel viewModel)
        {
            base.GetTemporaryBox(viewModel);

            if(TaskManager.Instance.data.treasureChestsItems.Count < 3)
            {
                BoxTipScreenViewModel boxTipSrceen = MenuService.Instance.GetMenuScreenViewModel(typeof(BoxTipScreenViewModel)) as BoxTipScreenViewModel;

                if(MenuService.Instance.GetMenuScreenViewModel(typeof(BoxTipScreenViewModel)).IsActive)
                {
                    MenuService.Instance.GetMenuScreenViewModel(typeof(BoxTipScreenViewModel)).IsActive = false;
                }
            }
        }

        /// <summary>
        /// Collects from the box-tip screen. Unlike CollectBox, it does not require the slot to be
        /// opening: it always clears the slot, grants the rewards and queues the reward sequence.
        /// </summary>
        public override void CollectBoxAtBoxTipScreen(OpenBoxItemViewModel viewModel)
        {
            base.CollectBoxAtBoxTipScreen(viewModel);

            // GetTemporaryBox runs before OpenFirstTreasureChests below, so its chest count is
            // taken before this collection draws its rewards.
            viewModel.ExecuteGetTemporaryBox();

            // Same slot reset as in CollectBox. The completed check that follows likewise lowers
            // OpenedBoxCount only for a completed slot.
            MenuService.Instance.SetOpenBoxIsOpening(viewModel.Index, false);
            MenuService.Instance.SetBoxItemHaveBox(viewModel.Index, false);
            MenuService.Instance.SetOpenBoxStartTime(viewModel.Index, MenuService.OpenBoxStartTimeType.Zero);

            if (MenuService.Instance.GetBoxOpenComplete(viewModel.Index))
            {
                OpenBoxManager.Instance.OpenedBoxCount--;
            }

            viewModel.OpenBoxItemState = OpenBoxState.NoneBox;

            OpenBoxScreenViewModel openBoxScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(OpenBoxScreenViewModel)) as OpenBoxScreenViewModel;

            if (!openBoxScreen.HaveScreenUIContent)
            {
                openBoxScreen.ExecuteAddScreenUIContainerCmd();
            }

            openBoxScreen.GiftArray = TaskManager.Instance.OpenFirstTreasureChests();
            SetTreasureArrayToBonusAssetsCommand(openBoxScreen.GiftArray);


            MainScreenViewModel mainScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            BoxTipScreenViewModel BoxTipScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(BoxTipScreenViewModel)) as BoxTipScreenViewModel;
            LeaderboardScreenViewModel LeaderBoardScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;

            // The first action also hides the box-tip screen and turns on the black background for
            // OpenBoxScreen. For a Stage box it hides the leaderboard as well.
            AnimationContinu.GetInstance().AddAction(() =>
            {
                RequestCharacterInGUICommand cmd = new RequestCharacterInGUICommand();
                cmd.GUIHolderFlag = "Hide";
                cmd.AnimationSequenceFlag = "Hide";
                Publish(cmd);

                mainScreen.IsFixed = false;
                mainScreen.IsActive = false;
                BoxTipScreen.IsActive = false;

                ActiveBlackBGCmd blackBGCmd = new ActiveBlackBGCmd();
                blackBGCmd.IsActive = true;
                blackBGCmd.ScreenType = typeof(OpenBoxScreenViewModel);
                Publish(blackBGCmd);

                if(BoxTipScreen.CurrentBoxType == BoxType.Stage)
                {
                    LeaderBoardScreen.IsActive = false;
                }
            }, 0);

            AnimationContinu.GetInstance().AddAction(() =>
            {
                openBoxScreen.IsActive = true;
            }, 0.5f);

            AnimationContinu.GetInstance().AddAction(() =>
            {
                openBoxScreen.ExecuteShowGiftCmd();
            }, 0.4f);

            AnimationContinu.GetInstance().AddAction(() =>
            {
                openBoxScreen.IsActive = false;
                mainScreen.IsActive = true;
                mainScreen.IsFixed = true;

                // For a Stage box the leaderboard is unlocked and shown again. 0.8 seconds later,
                // its win sub-screen runs GetBoxCmd.
                if(BoxTipScreen.CurrentBoxType == BoxType.Stage)
                {
                    LeaderBoardScreen.ReceiveEventLock = false;
                    LeaderBoardScreen.IsActive = true;

                    Observable.Timer(TimeSpan.FromSeconds(0.8))
                              .Subscribe(_ =>
                              {
                                  WinScreenViewModel winScreen = MenuService.Instance.GetLeaderboardScreenSubScreen(typeof(WinScreenViewModel)) as WinScreenViewModel;
                                  winScreen.ExecuteGetBoxCmd();
                              });
                }

                // GetStoreBox runs on the tip screen for every box type, not only Stage.
                BoxTipScreen.ExecuteGetStoreBox();

                Publish(new RefreshScreenCommand());
            }, 0.5f, false);

            // As in CollectBox, the save is published before the queued actions run.
            Publish(new D_Save());
        }

        /// <summary>
        /// The price depends on the slot's state. HaveBoxNotOpen uses the maximum price from
        /// MenuService, and OpenNotComplete uses the slot's current price. Any other state keeps
        /// whatever NeedDiamond already held.
        /// </summary>
        public override void TipScreenPayForOpenBox(OpenBoxItemViewModel viewModel)
        {
            base.TipScreenPayForOpenBox(viewModel);

            if (viewModel.OpenBoxItemState == OpenBoxState.HaveBoxNotOpen)
            {
                viewModel.NeedDiamond = MenuService.Instance.GetOpenBoxNeedMaxDiamond();
            }
            else if (viewModel.OpenBoxItemState == OpenBoxState.OpenNotComplete)
            {
                viewModel.NeedDiamond = MenuService.Instance.GetOpenBoxNeedDiamond(viewModel.Index);
            }

            // The test is >=, so a balance of 20 against NeedDiamond 20 passes and leaves 0.
            if (dataService.UserCommonInfo.Diamond >= viewModel.NeedDiamond)
            {
                dataService.UserCommonInfo.Diamond -= viewModel.NeedDiamond;

                OpenBoxManager.Instance.TryCollectBox(true);

                MenuService.Instance.RefreshMainScreenDataAndPlayAnim(FlyObjectType.CD);

                // The spend is tagged as OpenBoxAfterFinishTask rather than the treasure-page
                // source.
                var cmd = new ConsumeDiamondsCommand();
                cmd.itemToConsume = ConsumeItem.OpenBoxAfterFinishTask;
                cmd.diamondsCount = viewModel.NeedDiamond;

                Publish(cmd);

                // Collection goes through CollectBoxAtBoxTipScreen, which does not check the
                // opening flag, so this path works even for a box whose opening never started.
                viewModel.ExecuteCollectBoxAtBoxTipScreen();
                Publish(new D_Save());
            }
            else
            {
                // The buy-tip screen opens with BoxTipScreenViewModel as the screen it came from.
                RequestOpenBuyTipScreenCommand cmd = new RequestOpenBuyTipScreenCommand();
                cmd.State = BuyTipState.BuyDiamond;
                cmd.FromScreenType = typeof(BoxTipScreenViewModel);
                Publish(cmd);
            }
        }
    }
}
