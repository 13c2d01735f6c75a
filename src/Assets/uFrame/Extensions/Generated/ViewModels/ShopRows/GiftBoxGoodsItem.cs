/*
 * Runs gift pack rows in the shop. It reads each pack's price and contents from the gift tables,
 * keeps the price texts in step with the price counts, and pays in CN money or diamonds. After a
 * payment it grants every item in GiftArray, saves, and reports the result. One pack, the one
 * matching ExpireGiftID, can have a time-limited promotion (PromotionType -1) that a polling timer
 * ends when the expire time runs out.
 */
namespace RenleDor.AEX
{
    using System.Collections.Generic;
    using Newtonsoft.Json.Linq;
    using UniRx;
    using uFrame.IOC;

    public class GiftBoxGoodsItemController : GiftBoxGoodsItemControllerBase
    {
		[Inject]
		public DataService dataService;

		public GiftBoxGoodsItemController()
        {

        }

		public override void InitializeGiftBoxGoodsItem(GiftBoxGoodsItemViewModel viewModel) {
			base.InitializeGiftBoxGoodsItem(viewModel);
			// Any change to PromotionType resets the row to its CN price.
			viewModel.PromotionTypeProperty.Subscribe ((type) => {
				InitGoodsPrice (viewModel);
			});

			// GiftName is created here before InitShopGoodsCmd writes its value, so initialization
			// must come first. A language change reloads the name from the table.
			viewModel.GiftName = new ReactiveProperty<string> ();
			MenuService.Instance.ChangeLanguageEvent += () => {
				var goodsTable = dataService.GeneralInfo.GiftPriceTable[viewModel.GoodsId];
				viewModel.GiftName.Value = I2.Loc.ScriptLocalization.Get((string)goodsTable["name"]);
			};

			BindPrice (viewModel);
		}	

		/// <summary>
		/// ExpendNormalCount drives the old price text and ExpendGCount the current one.
		/// </summary>
		private void BindPrice(GiftBoxGoodsItemViewModel viewModel){
			viewModel.ExpendNormalCountProperty.Subscribe ((value) => {
				viewModel.OldExpendMoneyTextShow = SetTextWithExpendGType(viewModel, value);
			});
			viewModel.ExpendGCountProperty.Subscribe ((value) => {
				viewModel.ExpendMoneyTextShow = SetTextWithExpendGType(viewModel, value);
			});
		}

		/// <summary>
		/// Reads ExpendGType at the moment a count changes, so callers set the type before the
		/// counts. Diamond prices are truncated: 30.7 shows "30". CN prices use the CN formatter,
		/// and other types give an empty string.
		/// </summary>
		string SetTextWithExpendGType(GiftBoxGoodsItemViewModel viewModel, float price){
			if (viewModel.ExpendGType == ShopGType.Diamond) {
				return ((int)price).ToString ();
			} else if (viewModel.ExpendGType == ShopGType.CN) {
                return CNPayUIService.Instance.GetShowCNPrice(price);
			} else {
				return string.Empty;
			}
		}

		private void InitGoodsPrice(GiftBoxGoodsItemViewModel viewModel){
            var goodsTable = dataService.GeneralInfo.GiftPriceTable[viewModel.GoodsId];
            InitCNPrice (viewModel, goodsTable);
        }

		/// <summary>
		/// Diamond pricing: under promotion -1 the current price is need_diamond_expire while the
		/// old price stays need_diamond. Otherwise both prices are need_diamond.
		/// </summary>
		private void InitWorldPrice(GiftBoxGoodsItemViewModel viewModel, JToken price){
			viewModel.ExpendGType = ShopGType.Diamond;
			if (viewModel.PromotionType != -1) {
				viewModel.ExpendNormalCount = (int)price ["need_diamond"];
				viewModel.ExpendGCount = viewModel.ExpendNormalCount;
			} else {
				viewModel.ExpendNormalCount = (int)price ["need_diamond"];
				viewModel.ExpendGCount = (int)price ["need_diamond_expire"];
			}
		}

        /// <summary>
        /// Both counts are equal, so the old and the current price texts match.
        /// </summary>
        private void InitCNPrice(GiftBoxGoodsItemViewModel viewModel, JToken price) {
			viewModel.ExpendGType = ShopGType.CN;
            viewModel.ExpendNormalCount = (float)price["need_real_money_cn"];
            viewModel.ExpendGCount = viewModel.ExpendNormalCount;
        }

		public override void InitShopGoodsCmd(ShopGoodsItemRootViewModel viewModel) {
			base.InitShopGoodsCmd(viewModel);
			var giftBoxGoodsItemViewModel = viewModel as GiftBoxGoodsItemViewModel;
			var goodsTable = dataService.GeneralInfo.GiftPriceTable[giftBoxGoodsItemViewModel.GoodsId];
			giftBoxGoodsItemViewModel.IsHot = (bool)goodsTable["hot_sell"];
			giftBoxGoodsItemViewModel.GiftBoxID = (string)goodsTable["gift_id"];

			// PromotionType must be 0 before JudgeAddRemainTimer, which only acts on rows at 0.
			viewModel.PromotionType = 0;

			JudgeAddRemainTimer (giftBoxGoodsItemViewModel);
			// The contents list is built once and kept on later setups.
			if (giftBoxGoodsItemViewModel.GiftArray == null || giftBoxGoodsItemViewModel.GiftArray.Count == 0) {
				InitGiftArray (giftBoxGoodsItemViewModel.GiftBoxID, giftBoxGoodsItemViewModel);
			}
			giftBoxGoodsItemViewModel.GiftName.Value = I2.Loc.ScriptLocalization.Get((string)goodsTable["name"]);
			giftBoxGoodsItemViewModel.GoodsShowIndex = (int)goodsTable["show_index"];
			// The product id and description are what CNPay sends.
			giftBoxGoodsItemViewModel.ProductId = (string)goodsTable ["cn_product_id"];
			giftBoxGoodsItemViewModel.ProductDescribe = (string)goodsTable ["cn_describe"];
		}

		/// <summary>
		/// Skips a null row and any item whose count is zero or less.
		/// </summary>
		private void AddGiftItem(JToken jk, string type, List<Treasure> giftArray){
			if (jk == null) {
				return;
			} else {
				var count = (int)jk [type];
				if (count > 0) {
					giftArray.Add (new Treasure () { id = type, count = count });
				}
			}
		}

		/// <summary>
		/// The contents row key is the gift id with "_cn" appended, e.g. "g1" becomes "g1_cn".
		/// Items are checked in the order ticket, infinite, explorer, physics.
		/// </summary>
		public void InitGiftArray(string id, GiftBoxGoodsItemViewModel viewModel){
			var giftArray = new List<Treasure>();
			var goodsTable = dataService.GeneralInfo.GiftTable[id + "_cn"];
			AddGiftItem (goodsTable, "ticket", giftArray);
			AddGiftItem (goodsTable, "infinite", giftArray);
			AddGiftItem (goodsTable, "explorer", giftArray);
			AddGiftItem (goodsTable, "physics", giftArray);
			viewModel.GiftArray = giftArray;
		}

		/// <summary>
		/// Publishes a purchase record first, then handles each content item. Tickets, infinite and
		/// explorer add their count to GA3, GB3 and GC3 and publish a bonus record. Physics
		/// publishes a bonus record and an add command. Unknown ids are ignored.
		/// </summary>
		private void AddGiftData(GiftBoxGoodsItemViewModel vm){
			var cmd0 = new BuyWithDiamondsCommand{ 
				itemToBuy = BuyItem.NewbieGiftPack,
				itemID = vm.GiftBoxID,
				diamondsCount = (int)vm.ExpendGCount
			};
			Publish (cmd0);
			for (int i = 0; i < vm.GiftArray.Count; i++) {
				var s = vm.GiftArray [i].id;
				switch (s) {
				case "ticket":
					dataService.UserCommonInfo.GA3 += vm.GiftArray [i].count;
					var cmdg1 = new BonusAssetsCommand { 
						fromSource = SourceItem.NewbieGiftPack,
						item = BonusItem.Ticket,
						count = vm.GiftArray [i].count
					};
					Publish (cmdg1);
					break;
				case "infinite":
					var cmdg2 = new BonusAssetsCommand { 
						fromSource = SourceItem.NewbieGiftPack,
						item = BonusItem.UnlimitedLives,
						count = vm.GiftArray [i].count
					};
					Publish (cmdg2);
					dataService.UserCommonInfo.GB3 += vm.GiftArray [i].count;
					break;
				case "explorer":
					var cmdg3 = new BonusAssetsCommand { 
						fromSource = SourceItem.NewbieGiftPack,
						item = BonusItem.Lighthouse,
						count = vm.GiftArray [i].count
					};
					Publish (cmdg3);
					dataService.UserCommonInfo.GC3 += vm.GiftArray [i].count;
					break;
				case "physics":
					var cmdg4 = new BonusAssetsCommand { 
						fromSource = SourceItem.NewbieGiftPack,
						item = BonusItem.Life,
						count = vm.GiftArray [i].count
					};
					Publish (cmdg4);
					var cmdg5 = new D_AddOrSubtractCP { 
						Count = vm.GiftArray [i].count
					};
					Publish (cmdg5);
					break;
				default:
					//鉴定出非法礼包类型
					break;
				}
			}
		}

		/// <summary>
		/// There is no LimitBuy guard here. Success grants the contents and then saves, and failure
		/// does nothing.
		/// </summary>
		public override void CNPay(ShopGoodsItemRootViewModel viewModel){
			base.CNPay(viewModel);
			var goods = viewModel as GiftBoxGoodsItemViewModel;

            var cmd = new CNPay_PayCommand { 
                ProductID = viewModel.ProductId,
                SucessCallBack = () => {
					AddGiftData(goods);
                    AfterPaySave(viewModel);
                },
                FailedCallBack = () => {
                },
                Price = viewModel.ExpendGCount,
                Describe = I2.Loc.ScriptLocalization.Get(goods.ProductDescribe)
            };
            Publish(cmd);
		}

		/// <summary>
		/// The waiting state is cleared in both callbacks. Only a successful save updates the main
		/// screen's diamond count and reports success. A failed save shows the network error notice
		/// and reports nothing.
		/// </summary>
		private void AfterPaySave(ShopGoodsItemRootViewModel viewModel){
			MenuService.Instance.EnterWaitingLinkFaceBookState (true);
			//云端保存
			var cmd5 = new D_Save { 
				SuccessCallback = s => {
					MenuService.Instance.EnterWaitingLinkFaceBookState (false);
					var mainScreenVm = MenuService.Instance.GetMenuScreenViewModel (typeof(MainScreenViewModel)) as MainScreenViewModel;
					mainScreenVm.CD = dataService.UserCommonInfo.Diamond;
					viewModel.ExecuteBuyCallBackCmd (true);
				},
				FailureCallback = f => {
					MenuService.Instance.EnterWaitingLinkFaceBookState (false);
					//弹窗提示
					var cmd = new Noti_PostNotification { Content = I2.Loc.ScriptLocalization.Get ("Noti/LOC_Noti_Network_Err") };
					Publish (cmd);
				}
			};
			Publish (cmd5);
		}

		public override void DiamondPay(ShopGoodsItemRootViewModel viewModel){
			base.DiamondPay(viewModel);
			// The balance is compared with the truncated price: for example, 50 diamonds and a
			// cost of 30 leave 20. If the balance is short, the buy-diamonds tip screen opens.
			if(dataService.UserCommonInfo.Diamond >= (int)viewModel.ExpendGCount){
				dataService.UserCommonInfo.Diamond -= (int)viewModel.ExpendGCount;
				AddGiftData(viewModel as GiftBoxGoodsItemViewModel);
				// Buying the promoted pack ends its expire promotion.
				ResetGiftGoodsRemainTime(viewModel as GiftBoxGoodsItemViewModel);
				AfterPaySave(viewModel);
			}else{
				//弹窗购买
				var cmd = new RequestOpenBuyTipScreenCommand{ 
					State = BuyTipState.BuyDiamond, 
					FromScreenType = typeof(ShopScreenViewModel)
				};
				Publish(cmd);
			}
		}

		public override void BuyShopGoodsCmd(ShopGoodsItemRootViewModel viewModel, BuyShopGoodsCmdCommand arg) {
			base.BuyShopGoodsCmd(viewModel, arg);
		}

		void ResetGiftGoodsRemainTime(GiftBoxGoodsItemViewModel viewModel){
			// Only the promoted state -1 is cleared; other values are left alone.
			if (viewModel.PromotionType == -1) {
                dataService.ResetExpireGiftTimeToZero();
				viewModel.PromotionType = 0;
			}
		}

		void JudgeAddRemainTimer(GiftBoxGoodsItemViewModel viewModel){
            // Only the pack matching ExpireGiftID, and only while it is unpromoted, gets a timer.
            // Each tick the first callback refreshes LimitedTime and returns true once it reaches
            // zero or below. The second callback returns PromotionType to 0.
            if (viewModel.GiftBoxID == dataService.UserCommonInfo.ExpireGiftID && viewModel.PromotionType == 0) {
                viewModel.LimitedTime = dataService.GetExpireGiftTime();
                if (viewModel.LimitedTime > 0) {
                    if (viewModel.PromotionType != -1) {
                        viewModel.PromotionType = -1;
                    }
                    timeService.AddTimerAction(
                    "LocalExpireGift" + viewModel.GoodsId,
                    new TimerAction(
                        () => { 
                            viewModel.LimitedTime = dataService.GetExpireGiftTime();
                            if (viewModel.LimitedTime <= 0) {
                                return true;
                            } else {
                                return false;
                            }
                        },
                        () => { 
                            if (viewModel.PromotionType != 0) {
                                viewModel.PromotionType = 0;
                            }
                        }
                    )
                );
                } else {
                    if (viewModel.PromotionType != 0) {
                        viewModel.PromotionType = 0;
                    }
                }
            }
		}

		/*刷新礼包界面*/
		public override void RefreshGiftBoxCmd(GiftBoxGoodsItemViewModel viewModel) {
			// Re-runs the expire check. A row already at -1 is skipped, which leaves its running
			// timer alone.
			base.RefreshGiftBoxCmd(viewModel);
			JudgeAddRemainTimer (viewModel);
		}
		
	}
}
