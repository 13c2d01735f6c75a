/*
 * Drives the screen for the player's "physical" (CP) counter: it shows counts, timers and prices,
 * sells extra CP capacity and CP refills through CNPay_PayCommand, and lets the player send or
 * receive lives to and from friends. InitScreenAfterBindCmd wires the select-all subscriptions and
 * then runs UpdatePhysicalScreenCmd, which copies values from DataService and calls
 * EnterFriendSystem. EnterFriendSystem clears both friend lists and, when Facebook is linked,
 * publishes requests whose success callbacks rebuild the receive and send lists. SendLifesCmd and
 * ReceiveLifesCmd take the ticked items out of both the view model collections and
 * friendService.FriendData before publishing their commands, so these two sources are kept in
 * step. BindItemSelect and BindSelectAll keep each "select all" flag and its items consistent in
 * both directions.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using DG.Tweening;
using I2.Loc;

using uFrame.IOC;
using uFrame.MVVM;
using UniRx;
using UnityEngine.UI;
using PlayFab;
using PlayFab.ClientModels;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{    
    public class PhysicalInteractionScreenController : PhysicalInteractionScreenControllerBase
    {
        /// <summary>
        /// Injected by the uFrame container; the commands below read these services and assume they
        /// are set.
        /// </summary>
        [Inject]
        public DataService dataService;

        [Inject]
        public FriendService friendService;

        [Inject]
        public PlayFabService playFabService;
        

        public override void InitializePhysicalInteractionScreen(PhysicalInteractionScreenViewModel viewModel)
        {
            base.InitializePhysicalInteractionScreen(viewModel);            
        }

        

        /// <summary>
        /// Sells the "cpmax" goods entry. Product id, price and description all come from that row
        /// of CNGoodsTable. On success, PurchaseUIManager applies the purchase and the screen is
        /// refreshed. The failure callback is empty, so a failed payment leaves the view model
        /// unchanged.
        /// </summary>
        public override void GetExtraMaxLifeCmd(PhysicalInteractionScreenViewModel viewModel)
        {
            base.GetExtraMaxLifeCmd(viewModel);

            // CPCountPerGroup is read here only to fill the description text, not to change any
            // count.
            int perCountValue = dataService.GeneralInfo.MiscTable["CPCountPerGroup"]["v0"].Value<int>();


            CNPay_PayCommand _buyPhysicalMaxCommand = new CNPay_PayCommand();
            _buyPhysicalMaxCommand.ProductID = dataService.GeneralInfo.CNGoodsTable["cpmax"]["cn_product_id"].Value<string>();
            _buyPhysicalMaxCommand.Price = dataService.GeneralInfo.CNGoodsTable["cpmax"]["need_real_money_cn"].Value<float>();

            _buyPhysicalMaxCommand.SucessCallBack = () =>
            {
                //付费生命值上限成功
                PurchaseUIManager.Instance.BuyPhysicalMax();
                GetExtraMaxLifeSuccessCallBack(viewModel);
            };
            _buyPhysicalMaxCommand.FailedCallBack = () =>
            {

            };

            // The localized template from the row's cn_describe key is formatted with
            // perCountValue as its {0} argument.
            _buyPhysicalMaxCommand.Describe = string.Format(I2.Loc.ScriptLocalization.Get(dataService.GeneralInfo.CNGoodsTable["cpmax"]["cn_describe"].Value<string>()), perCountValue);

            Publish(_buyPhysicalMaxCommand);
        }

        /// <summary>
        /// Reads back the values the purchase changed: extra group count and local max. It then
        /// sets both CP and Physical on the main screen to the current Physical value and publishes
        /// a refresh.
        /// </summary>
        private void GetExtraMaxLifeSuccessCallBack(PhysicalInteractionScreenViewModel viewModel)
        {
            viewModel.PhysicalExtraGroupCount = dataService.UserCommonInfo.CPExtraGroupCount;

            viewModel.PhysicalMaxCount = dataService.GetLocalCPMax();
            // The `as` cast yields null if the registered main screen model is not a
            // MainScreenViewModel, and the next line dereferences it.
            var mainScreenView = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;

            mainScreenView.CP = mainScreenView.Physical = dataService.UserCommonInfo.Physical;
            Publish(new RefreshScreenCommand());
        }

        /// <summary>
        /// Appends one item per FriendsForReceive entry without clearing first; EnterFriendSystem
        /// clears the collection before this runs. The name is FacebookName when ExtraUserInfoDic
        /// has the id, otherwise DisplayName, and the PlayFabId when DisplayName is null or empty.
        /// For example, an unknown id "A1" with an empty DisplayName is shown as "A1".
        /// </summary>
        public void InitReceiveFriendsCollection(PhysicalInteractionScreenViewModel viewModel)
        {
            List<FriendUser> tempForReceive = friendService.FriendData.FriendsForReceive;

			string fName;

            foreach (var temp in tempForReceive)
            {
                var item = this.CreateViewModel<PhysicalFriendItemViewModel>();
                item.PlayFabId = temp.PlayFabId;

				if (dataService.ExtraUserInfoDic.ContainsKey (temp.PlayFabId)) {
					fName = dataService.ExtraUserInfoDic [temp.PlayFabId].FacebookName;
				} else {
					fName = !string.IsNullOrEmpty (temp.DisplayName) ? temp.DisplayName : temp.PlayFabId;
				}

				item.Name = fName;

                viewModel.ReceiveFriendCollection.Add(item);
                // A new item takes the list's current select-all state, so items added while
                // "select all" is on start ticked.
                item.IsSelect = viewModel.ReceiveSelectAll.Value;

                // Each item reports its tick changes back to the list-level flag, so the flag
                // follows manual ticking.
                item.IsSelectProperty.Subscribe(b => BindItemSelect(viewModel.ReceiveSelectAll, b, viewModel.ReceiveFriendCollection));
            }

            // Select-all is enabled only when at least one friend is listed; an empty result
            // leaves it as EnterFriendSystem reset it (false).
            if (tempForReceive.Count > 0)
            {
                viewModel.ReceiveCanSelectAll.Value = true;
            }
        }

        /// <summary>
        /// Updates the select-all flag after one item's tick changes. A tick sets the flag only if
        /// no item is left unticked. With three items, two ticked, ticking the third finds none
        /// unticked and sets it true. An untick clears the flag at once, and BindSelectAll(false)
        /// then leaves the other items alone because an unticked item now exists.
        /// </summary>
        private void BindItemSelect(ReactiveProperty<bool> property, bool value,
            ModelCollection<PhysicalFriendItemViewModel> collection)
        {
            if (value)
            {
                if (!property.Value)
                {
                    // tempValue becomes true as soon as one unticked item is found.
                    var tempValue = false;
                    for (int i = 0; i < collection.Count; i++)
                    {
                        if (!collection[i].IsSelect)
                        {
                            tempValue = true;
                            break;
                        }
                    }
                    if (!tempValue)
                    {
                        property.Value = true;
                    }
                }
            }
            else
            {
                if (property.Value)
                {
                    property.Value = false;
                }
            }
        }

        /// <summary>
        /// Same construction as InitReceiveFriendsCollection, but fed from FriendsForSend and tied
        /// to the send-side flags.
        /// </summary>
        public void InitSendFriendsCollection(PhysicalInteractionScreenViewModel viewModel)
        {
            List<FriendUser> tempForSend = friendService.FriendData.FriendsForSend;

			string fName;

            foreach (var temp in tempForSend)
            {
                var item = this.CreateViewModel<PhysicalFriendItemViewModel>();
                item.PlayFabId = temp.PlayFabId;


				if (dataService.ExtraUserInfoDic.ContainsKey (temp.PlayFabId)) {
					fName = dataService.ExtraUserInfoDic [temp.PlayFabId].FacebookName;
				} else {
					fName = !string.IsNullOrEmpty (temp.DisplayName) ? temp.DisplayName : temp.PlayFabId;
				}

				item.Name = fName;

                viewModel.SendFriendCollection.Add(item);
                item.IsSelect = viewModel.SendSelectAll.Value;

                item.IsSelectProperty.Subscribe(b => BindItemSelect(viewModel.SendSelectAll,b,viewModel.SendFriendCollection));
            }

            if (tempForSend.Count > 0)
            {
                viewModel.SendCanSelectAll.Value = true;
            }
        }

        public override void InviteFriendsCmd(PhysicalInteractionScreenViewModel viewModel)
        {
            base.InviteFriendsCmd(viewModel);
        }

        /// <summary>
        /// Both lists and all four select-all flags are reset before any fetch, so a rebuild never
        /// stacks items on old ones. Loading flags are raised when SucceededLinkFacebook is true.
        /// If FacebookId is null or empty at that point, nothing is published and both loading
        /// flags stay true. Each success callback fills one list and clears only its own loading
        /// flag.
        /// </summary>
        public void EnterFriendSystem(PhysicalInteractionScreenViewModel viewModel)
        {
            viewModel.SendFriendCollection.Clear();
            viewModel.ReceiveFriendCollection.Clear();

            viewModel.SendSelectAll.Value = false;
            viewModel.ReceiveSelectAll.Value = false;
            viewModel.SendCanSelectAll.Value = false;
            viewModel.ReceiveCanSelectAll.Value = false;

            if (viewModel.SucceededLinkFacebook)
            { 
                viewModel.IsSendLoading = true;
                viewModel.IsReceiveLoading = true;
				if (dataService.UserCommonInfo.FacebookId != null && dataService.UserCommonInfo.FacebookId != string.Empty)
				{
					Publish (new OpenFriendSystemCommand ());
					Publish (new GetFriendsLifeGotFromCommand () {
						SuccessCallback = () => {
							InitReceiveFriendsCollection(viewModel);
							viewModel.IsReceiveLoading = false;
						}
					});

					Publish (new GetFriendsCanBeSendCommand () {
						SuccessCallback=()=>{
							InitSendFriendsCollection(viewModel);
							viewModel.IsSendLoading = false;
						}
					});
				}
            }
        }

        /// <summary>
        /// Shows the "somecp" refill price, formatted by CNPayUIService from the table's real-money
        /// value.
        /// </summary>
        private void InitPhysicalinPrice(PhysicalInteractionScreenViewModel viewModel)
        {
            viewModel.PhysilcalPrice.Value = CNPayUIService.Instance.GetShowCNPrice(
                dataService.GeneralInfo.CNGoodsTable["somecp"]["need_real_money_cn"].Value<float>());
        }

        /// <summary>
        /// Refreshes every counter from DataService, then rebuilds the friend lists through
        /// EnterFriendSystem.
        /// </summary>
        public override void UpdatePhysicalScreenCmd(PhysicalInteractionScreenViewModel viewModel)
        {
            base.UpdatePhysicalScreenCmd(viewModel);

            viewModel.CurrentPlayFabId = dataService.UserCommonInfo.PlayFabId;

            InitPhysicalinPrice(viewModel);
            viewModel.PhysicalTotalTime = dataService.UserCommonInfo.CPCreatePeriod;
            viewModel.PhysicalPeriodCut = dataService.GetCPPeriodCutTime() ;
            viewModel.PhysicalMaxCount = dataService.GetLocalCPMax();
            viewModel.PhysicalCurrentCount = dataService.UserCommonInfo.Physical;
            viewModel.PhysicalExtraGroupCount = dataService.UserCommonInfo.CPExtraGroupCount;

            viewModel.PhysicalCountPerGroup = dataService.GeneralInfo.MiscTable["CPCountPerGroup"]["v0"].Value<int>();
            // The remaining time starts at the full CPCreatePeriod, the same value as
            // PhysicalTotalTime.
            viewModel.PhysicalRemainTime = dataService.UserCommonInfo.CPCreatePeriod;
            // FriendCount first shows the cached friend list size and is replaced when
            // PF_GetFriendsList returns. The error callback is empty, so the cached count stays on
            // failure.
            viewModel.FriendCount = playFabService.CachedFriendsInfo.Friends.Count;

            PF_GetFriendsList _getFriendListCommand = new PF_GetFriendsList();
            _getFriendListCommand.ResultCallback = (result) =>
            {
                viewModel.FriendCount = result.Friends.Count;
            };
            _getFriendListCommand.ErrorCallback = (error) =>
            {

            };
            Publish(_getFriendListCommand);

            // SucceededLinkFacebook is made to match whether FacebookId is set. It is written only
            // on a mismatch, so it changes only when the link state differs.
            if (string.IsNullOrEmpty(dataService.UserCommonInfo.FacebookId))
            {
                if (viewModel.SucceededLinkFacebook)
                {
                    viewModel.SucceededLinkFacebook = false;
                }
            }
            else
            {
                if (!viewModel.SucceededLinkFacebook)
                {
                    viewModel.SucceededLinkFacebook = true;
                }
            }

            // Runs last so EnterFriendSystem sees the link flag just synchronized above.
            EnterFriendSystem(viewModel);
        }

        /// <summary>
        /// Handler for UIDataManager.PhysicalCountChanged; it looks the screen model up through
        /// MenuService because the event passes none.
        /// </summary>
        public void SetScreenPhysicalCount()
        {
            var viewModel = MenuService.Instance.GetMenuScreenViewModel(typeof(PhysicalInteractionScreenViewModel)) as PhysicalInteractionScreenViewModel;
            viewModel.PhysicalCurrentCount = dataService.UserCommonInfo.Physical;
        }

        /// <summary>
        /// Pushes a select-all change to the items. True ticks every item. False unticks items only
        /// when all of them are ticked, which is the case when the player unticks "select all"
        /// itself. When BindItemSelect clears the flag because one item was unticked, an unticked
        /// item exists, so the others keep their ticks.
        /// </summary>
        private void BindSelectAll(ModelCollection<PhysicalFriendItemViewModel> collection, bool value)
        {
            if (value)
            {
                for (int i = 0; i < collection.Count; i++)
                {
                    if (collection[i].IsSelect!=value)
                    {
                        collection[i].IsSelect = value;
                    }
                }
            }
            else
            {
                var tempValue=false;
                for (int i = 0; i < collection.Count; i++)
                {
                    if (!collection[i].IsSelect)
                    {
                        tempValue = true;
                        break;
                    }
                }
                if (!tempValue)
                {
                    for (int i = 0; i < collection.Count; i++)
                    {
                        if (collection[i].IsSelect != value)
                        {
                            collection[i].IsSelect = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here: the select-all subscriptions are made before
        /// ExecuteUpdatePhysicalScreenCmd, so the resets done in EnterFriendSystem reach them. Each
        /// call adds another PhysicalCountChanged and ChangeLanguageEvent handler.
        /// </summary>
        public override void InitScreenAfterBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenAfterBindCmd(viewModel);
            PhysicalInteractionScreenViewModel _viewModel = viewModel as PhysicalInteractionScreenViewModel;
            UIDataManager.Instance.PhysicalCountChanged += this.SetScreenPhysicalCount;
            // FriendPhysicalTable rows 1 to 4 supply the count shown for each friend level.
            _viewModel.FriendLevel1Count = 
                dataService.GeneralInfo.FriendPhysicalTable[1]["count"].Value<int>();
            _viewModel.FriendLevel2Count = 
                dataService.GeneralInfo.FriendPhysicalTable[2]["count"].Value<int>();
            _viewModel.FriendLevel3Count = 
                dataService.GeneralInfo.FriendPhysicalTable[3]["count"].Value<int>();
            _viewModel.FriendLevel4Count = 
                dataService.GeneralInfo.FriendPhysicalTable[4]["count"].Value<int>();

            _viewModel.SendSelectAll.Subscribe(b => BindSelectAll(_viewModel.SendFriendCollection,b));
            _viewModel.ReceiveSelectAll.Subscribe(b => BindSelectAll(_viewModel.ReceiveFriendCollection, b));
            _viewModel.NeedMoney = CNPayUIService.Instance.GetShowCNPrice(
                dataService.GeneralInfo.CNGoodsTable["cpmax"]["need_real_money_cn"].Value<float>());
            // NeedMoney is recomputed from the "cpmax" row whenever the language changes.
            MenuService.Instance.ChangeLanguageEvent += () =>
            {
                _viewModel.NeedMoney = CNPayUIService.Instance.GetShowCNPrice(
                    dataService.GeneralInfo.CNGoodsTable["cpmax"]["need_real_money_cn"].Value<float>());
            };
            _viewModel.ExecuteUpdatePhysicalScreenCmd(); 
        }

        /// <summary>
        /// When a PlayFabId exists, it triggers the full update, which also stores
        /// CurrentPlayFabId. The block after it runs only while the stored id differs from the
        /// current one, for example when PlayFabId is null and the update was skipped. In that case
        /// the link flag and counts are synchronized directly.
        /// </summary>
        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
            PhysicalInteractionScreenViewModel _viewModel = viewModel as PhysicalInteractionScreenViewModel;

            if (dataService.UserCommonInfo.PlayFabId != null)
            {
                _viewModel.UpdatePhysicalScreenCmd.OnNext(new UpdatePhysicalScreenCmdCommand());
            } 

            if (_viewModel.CurrentPlayFabId != dataService.UserCommonInfo.PlayFabId)
            {
                if (string.IsNullOrEmpty(dataService.UserCommonInfo.FacebookId))
                {
                    if (_viewModel.SucceededLinkFacebook)
                    {
                        _viewModel.SucceededLinkFacebook = false;
                    }
                }
                else
                {
                    if (!_viewModel.SucceededLinkFacebook)
                    {
                        _viewModel.SucceededLinkFacebook = true;
                    }
                }

                //refresh value
                if (_viewModel.PhysicalMaxCount != dataService.GetLocalCPMax())
                {
                    _viewModel.PhysicalMaxCount = dataService.GetLocalCPMax();
                    _viewModel.PhysicalCurrentCount = dataService.UserCommonInfo.Physical;
                }

                if (_viewModel.PhysicalCurrentCount != dataService.UserCommonInfo.Physical)
                {
                    _viewModel.PhysicalCurrentCount = dataService.UserCommonInfo.Physical;
                }
            }
        }

        /// <summary>
        /// Ticked items are collected first and removed in a second loop, because removing inside
        /// the foreach would break enumeration of SendFriendCollection. Each removed item is also
        /// dropped from FriendsForSend by PlayFabId. The Facebook interaction and SendLifesCommand
        /// are published even when nothing was ticked, in which case the id list is empty.
        /// </summary>
        public override void SendLifesCmd(PhysicalInteractionScreenViewModel viewModel)
        {
            base.SendLifesCmd(viewModel);
            List<string> ids = new List<string>();
            List<PhysicalFriendItemViewModel> selectedItem = new List<PhysicalFriendItemViewModel>();
            foreach (var item in viewModel.SendFriendCollection)
            {
                if (item.IsSelect)
                {
                    ids.Add(item.PlayFabId);
                    selectedItem.Add(item);
                }
            }
            foreach (var RemoveItem in selectedItem)
            {
                var exitItem = friendService.FriendData.FriendsForSend.Find((userdata) =>
                {
                    return userdata.PlayFabId == RemoveItem.PlayFabId;
                });
                if (exitItem != null)
                {
                    friendService.FriendData.FriendsForSend.Remove(exitItem);
                }
                viewModel.SendFriendCollection.Remove(RemoveItem);
            }
            // An emptied list cannot keep "select all" on or enabled.
            if (viewModel.SendFriendCollection.Count == 0)
            {
                viewModel.SendSelectAll.Value = false;
                viewModel.SendCanSelectAll.Value = false;
            }

            FacebookInteractionCommand facebookInteraction = new FacebookInteractionCommand();
            facebookInteraction.itemToFacebookInteraction = FacebookInteractionItem.SendLivesToFriends;
            Publish(facebookInteraction);

            SendLifesCommand sendCommand = new SendLifesCommand();
            sendCommand.PlayFabId = ids;
            Publish(sendCommand);
        }

        /// <summary>
        /// Collects ticked receive items as SendLifesCmd does. When count is above zero, the local
        /// CP is raised by that count; for example, three ticked friends give
        /// AddCpAtPhysicalScreen(viewModel, 3). D_Save is published in every case, after the CP
        /// request and before the lists are trimmed.
        /// </summary>
        public override void ReceiveLifesCmd(PhysicalInteractionScreenViewModel viewModel)
        {
            base.ReceiveLifesCmd(viewModel);
            List<string> ids = new List<string>();
            List<PhysicalFriendItemViewModel> selectedItem = new List<PhysicalFriendItemViewModel>();
            foreach (var item in viewModel.ReceiveFriendCollection)
            {
                if (item.IsSelect)
                {
                    ids.Add(item.PlayFabId);
                    selectedItem.Add(item);
                }
            }

            int count = ids.Count;
            if (count > 0)
            {
                this.AddCpAtPhysicalScreen(viewModel, count);

                FacebookInteractionCommand facebookInteraction = new FacebookInteractionCommand();
                facebookInteraction.itemToFacebookInteraction = FacebookInteractionItem.ReceiveLivesFromFriends;
                Publish(facebookInteraction);
            }

            Publish(new D_Save());
            foreach (var RemoveItem in selectedItem)
            {
                var exitItem = friendService.FriendData.FriendsForReceive.Find((userdata) =>
                {
                    return userdata.PlayFabId == RemoveItem.PlayFabId;
                });
                if (exitItem != null)
                {
                    friendService.FriendData.FriendsForReceive.Remove(exitItem);
                }
                viewModel.ReceiveFriendCollection.Remove(RemoveItem);
            }

            // MenuService records how many receivable entries remain after this removal.
            MenuService.Instance.BeforeRefreshDataCount = friendService.FriendData.FriendsForReceive.Count;

            if (viewModel.ReceiveFriendCollection.Count == 0)
            {
                viewModel.ReceiveSelectAll.Value = false;
                viewModel.ReceiveCanSelectAll.Value = false;
            }

            // The receive command goes out after the local CP change, followed by a screen
            // refresh.
            ReceiveLifesCommand receiveCommand = new ReceiveLifesCommand();
            receiveCommand.PlayFabId = ids;
            Publish(receiveCommand);
            Publish(new RefreshScreenCommand());
        }

        /// <summary>
        /// Does not call base.Close. It hides this screen and plays the next entry of the "default"
        /// AnimationContinu queue.
        /// </summary>
        public override void Close(MenuCommonScreenViewModel viewModel)
        {
            viewModel.IsActive = false;
            if (MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)).IsActive)
            {
                MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)).IsActive = true;
            }
            AnimationContinu.GetInstance().PlayNextQueue("default");
        }

        /// <summary>
        /// OldCount keeps the value before the change so the CP animation has a start point.
        /// PhysicalCurrentCount is read right after publishing, so it shows the new total only if
        /// the command handler has already applied it.
        /// </summary>
        void AddCpAtPhysicalScreen(PhysicalInteractionScreenViewModel viewModel, int count)
        {
            viewModel.OldCount = DataService.instance.UserCommonInfo.Physical;//之前的cp值

            RequestCpCountChangeCommand addCpCommand = new RequestCpCountChangeCommand();
            addCpCommand.Count = count;
            Publish(addCpCommand);

            viewModel.PhysicalCurrentCount = dataService.UserCommonInfo.Physical;
            viewModel.NeedPlayCpAnim = true;
        }

        /// <summary>
        /// Success path of the "somecp" purchase. It clears IsWaitingAds, adds AdsGetCpCount CP,
        /// and reports the bonus with source Ads. Only Physical is updated on the main screen, not
        /// CP.
        /// </summary>
        private void GetPhysicalSuccessCallBack(PhysicalInteractionScreenViewModel viewModel)
        {
            viewModel.IsWaitingAds.Value = false;

            AddCpAtPhysicalScreen(viewModel, viewModel.AdsGetCpCount);

            BonusAssetsCommand bonusCommand = new BonusAssetsCommand();
            bonusCommand.fromSource = SourceItem.Ads;
            bonusCommand.item = BonusItem.Life;
            bonusCommand.count = viewModel.AdsGetCpCount;
            Publish(bonusCommand);

            var mainScreenView = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            mainScreenView.Physical = dataService.UserCommonInfo.Physical;
        }

        /// <summary>
        /// Publishes a payment for the "somecp" product. The description's {0} argument is
        /// AdsGetCpCount, the same amount later added on success. The failure callback is empty, so
        /// IsWaitingAds is not changed here.
        /// </summary>
        public override void WathchAdsCmd(PhysicalInteractionScreenViewModel viewModel)
        {
            base.WathchAdsCmd(viewModel);

            CNPay_PayCommand _buySomeCpCommand = new CNPay_PayCommand();
            _buySomeCpCommand.ProductID = dataService.GeneralInfo.CNGoodsTable["somecp"]["cn_product_id"].Value<string>();
            _buySomeCpCommand.Price = dataService.GeneralInfo.CNGoodsTable["somecp"]["need_real_money_cn"].Value<float>();

            _buySomeCpCommand.SucessCallBack = () =>
            {
                //付费补充生成
                GetPhysicalSuccessCallBack(viewModel);
            };
            _buySomeCpCommand.FailedCallBack = () =>
            {

            };

            _buySomeCpCommand.Describe = string.Format(I2.Loc.ScriptLocalization.Get(dataService.GeneralInfo.CNGoodsTable["somecp"]["cn_describe"].Value<string>()),
                viewModel.AdsGetCpCount);

            Publish(_buySomeCpCommand);
        }
    }
}
