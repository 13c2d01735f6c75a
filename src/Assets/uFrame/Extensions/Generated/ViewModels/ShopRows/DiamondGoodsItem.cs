/*
 * Drives diamond pack rows in the shop. It loads each row's quantity, bonus, promotion and price
 * from the diamond price table, and starts a countdown when the row has a promotion. A purchase
 * runs through an ad, a CN payment or a store purchase. Each pay path first takes the LimitBuy
 * flag, and BuyCallBackCmd credits diamonds for ad and CN results and then releases the flag.
 */
namespace RenleDor.AEX
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json.Linq;
    using UniRx;
    using UnityEngine;

    public class DiamondGoodsItemController : DiamondGoodsItemControllerBase
    {
        public DiamondGoodsItemController()
        {
        }

		/// <summary>
		/// The subscription keeps ExtraGetCount in step with PromotionType for the view model's
		/// lifetime. Dollar rows reload their store price text whenever the purchaser reports it is
		/// initialized.
		/// </summary>
		public override void InitializeDiamondGoodsItem(DiamondGoodsItemViewModel viewModel) {
			base.InitializeDiamondGoodsItem(viewModel);
			viewModel.PromotionTypeProperty.Subscribe((promotion) => {
				InitGoodsPrice(viewModel);
			});
			PurchaserManager.Instance.OnInitializedHandler += () => {
				if (viewModel.ExpendGType == ShopGType.Dollar) {
					InitGoodsDollarPrice(viewModel);
				}
			};
		}

		/// <summary>
		/// Marks the row as CN-priced and fills its CN product id, name and price.
		/// </summary>
		private void SetGTypeAndInitPrice(Newtonsoft.Json.Linq.JToken priceTable, DiamondGoodsItemViewModel viewModel) {
			viewModel.ExpendGType = ShopGType.CN;
			InitCNPrice(viewModel);
		}

		public override void InitShopGoodsCmd(ShopGoodsItemRootViewModel viewModel) {
			base.InitShopGoodsCmd(viewModel);
			var diamondGoodsItemViewModel = viewModel as DiamondGoodsItemViewModel;
			var goodsTable = dataService.GeneralInfo.DiamondPriceTable[diamondGoodsItemViewModel.GoodsId];
			diamondGoodsItemViewModel.IsHot = (bool)goodsTable["hot_sell"];
			SetGTypeAndInitPrice (goodsTable, diamondGoodsItemViewModel);
			// Expire_datetime must be parsed before GetRemainTime, because the countdown is
			// computed from it. Assigning PromotionType feeds InitGoodsPrice through the
			// subscription.
			if ((int)goodsTable["promotion_type"] != 0) {
				viewModel.Expire_datetime = DateTime.Parse ((string)goodsTable ["expire_datetime"]);
				Debug.Log("<color=yellow>钻石道具时间</color>" + viewModel.Expire_datetime);
				diamondGoodsItemViewModel.PromotionType = (int)goodsTable["promotion_type"];
				GetRemainTime(diamondGoodsItemViewModel, diamondGoodsItemViewModel.PromotionType);
			} else {
				diamondGoodsItemViewModel.PromotionType = 0;
			}
			diamondGoodsItemViewModel.GoodsShowIndex = (int)goodsTable["show_index"];
			diamondGoodsItemViewModel.NormalGetCount = (int)goodsTable["diamond_quantity"];
		}

		/// <summary>
		/// PromotionType 0 clears the bonus and 1 takes increment from the table. -1 or any other
		/// value leaves ExtraGetCount unchanged. Example: diamond_quantity 100 and increment 20
		/// under promotion 1 make a purchase worth 120.
		/// </summary>
		public void InitGoodsPrice(DiamondGoodsItemViewModel goods) {
			var goodsTable = dataService.GeneralInfo.DiamondPriceTable[goods.GoodsId];
			if (goods.PromotionType == -1) {
			} else if (goods.PromotionType == 0) {
				goods.ExtraGetCount = 0;
			} else if (goods.PromotionType == 1) {
				goods.ExtraGetCount = (int)goodsTable["increment"];
			}
		}

		public void InitIncrement(DiamondGoodsItemViewModel goods){
			var goodsTable = dataService.GeneralInfo.DiamondPriceTable[goods.GoodsId];
			goods.ExtraGetCount = (int)goodsTable["increment"];
		}

		/// <summary>
		/// CNPrice holds the raw amount that CNPay sends as the payment price. ExpendMoneyTextShow
		/// holds the formatted text.
		/// </summary>
		public void InitCNPrice(DiamondGoodsItemViewModel goods){
			var goodsTable = dataService.GeneralInfo.DiamondPriceTable[goods.GoodsId];
			var gName = (string)goodsTable["cn_describe"];
			goods.DiamondProductID = (string)goodsTable["cn_product_id"];
			goods.DiamondProductName = gName;

			goods.ExpendMoneyTextShow = CNPayUIService.Instance.GetShowCNPrice (goodsTable["need_real_money_cn"].Value<float>());
            goods.CNPrice = goodsTable["need_real_money_cn"].Value<float>();
		}

		/// <summary>
		/// product_id is both the display name and the key into IAPGoodsTable, whose id becomes the
		/// store product id used by DollarPay. An empty product_id leaves the previous id and price
		/// text in place.
		/// </summary>
		public void InitGoodsDollarPrice(DiamondGoodsItemViewModel goods){
			var goodsTable = dataService.GeneralInfo.DiamondPriceTable[goods.GoodsId];
			var r_name = (string)goodsTable["product_id"];
			goods.DiamondProductName = r_name;
			if (!string.IsNullOrEmpty(r_name)) {
				goods.DiamondProductID = dataService.GeneralInfo.IAPGoodsTable [r_name] ["id"].Value<string> ();
				goods.ExpendMoneyTextShow = PurchaserManager.Instance.GetProductPriceWithId (goods.DiamondProductID);
			}
		}

		public override void BuyShopGoodsCmd(ShopGoodsItemRootViewModel viewModel, BuyShopGoodsCmdCommand arg) {
			base.BuyShopGoodsCmd(viewModel, arg);
		}

		public override void AdsPay(ShopGoodsItemRootViewModel viewModel) {
			base.AdsPay(viewModel);
			var goods = viewModel as DiamondGoodsItemViewModel;
			// LimitBuy acts as a latch: the first call sets it and continues, and later calls
			// return until BuyCallBackCmd clears it. CNPay and DollarPay use the same guard.
			if (goods.LimitBuy == false) {
				goods.LimitBuy = true;
			} else {
				return;
			}
			var count = goods.NormalGetCount + goods.ExtraGetCount;
			AdsPay(goods, count);
		}

		public override void CNPay(ShopGoodsItemRootViewModel viewModel) {
			base.CNPay(viewModel);
			var goods = viewModel as DiamondGoodsItemViewModel;
			if (goods.LimitBuy == false) {
				goods.LimitBuy = true;
			} else {
				return;
			}
			Debug.Log ("按钮上触发了购买");
			// The total granted is also the format argument of the localized product name.
			var count = goods.NormalGetCount + goods.ExtraGetCount;
			var cnCmd = new CNPay_PayCommand {
				ProductID = goods.DiamondProductID,
				SucessCallBack = () => {
					goods.ExecuteBuyCallBackCmd(true);
				},
				FailedCallBack = () => {
					goods.ExecuteBuyCallBackCmd(false);
				},
				Price = goods.CNPrice,
				Describe = string.Format(I2.Loc.ScriptLocalization.Get(goods.DiamondProductName), count),
			};
			Publish (cnCmd);
		}

		public override void DollarPay(ShopGoodsItemRootViewModel viewModel) {
			base.DollarPay(viewModel);
			var goods = viewModel as DiamondGoodsItemViewModel;
			if (goods.LimitBuy == false) {
				goods.LimitBuy = true;
			} else {
				return;
			}
			var count = goods.NormalGetCount + goods.ExtraGetCount;
			DollarPay(goods, count);
		}

		/// <summary>
		/// Flags IsWaitingAds while the ad plays. A finished ad reports success and publishes a
		/// bonus record with the full count.
		/// </summary>
		private void AdsPay(DiamondGoodsItemViewModel goods,int count){
			var cmd2 = new PlayerEventCommand { itemToEvent = EventItem.OnFreeDiamondsAds, attributes = null };
			Publish(cmd2);
			goods.IsWaitingAds.Value = true;
			MenuService.Instance.PlayAds("Diamond", (b) => {
				goods.IsWaitingAds.Value = false;
				if (b) {
					goods.ExecuteBuyCallBackCmd(true);
					var cmd1 = new BonusAssetsCommand { 
						fromSource = SourceItem.Ads,
						item = BonusItem.Diamond,
						count = count
					};
					//增加钻石在购买回调方法里
					Publish(cmd1);
				}
				else {
					goods.ExecuteBuyCallBackCmd(false);
				}
			}, null, null);
		}

		/// <summary>
		/// The attribute dictionary is reused for the give-up event. IAP buttons stay disabled
		/// until the result callback, which is registered before BuyConsumable starts the purchase.
		/// </summary>
		private void DollarPay(DiamondGoodsItemViewModel goods, int count){
			var dic = new Dictionary<string, string>(); 
			dic.Add ("Item", goods.DiamondProductName);
			dic.Add ("Price", goods.DiamondExpendPrice); 
			var cmd2 = new PlayerEventCommand { itemToEvent = EventItem.OnWillBuyDiamonds, attributes = dic };
			Publish (cmd2);
			var shopScreenVm = MenuService.Instance.GetMenuScreenViewModel (typeof(ShopScreenViewModel)) as ShopScreenViewModel;
			//Ban the withdraw when paying.
			PurchaserManager.Instance.SwitchIAPButtonInteractable (false);
			PurchaserManager.Instance.ProductCallBackAdd (goods.DiamondProductID, (b) => {
				//开启返回按钮的交互
				PurchaserManager.Instance.SwitchIAPButtonInteractable (true);
				if (b) {
					//购买成功
					goods.ExecuteBuyCallBackCmd (true);
				} else {
					//购买不成功
					goods.ExecuteBuyCallBackCmd (false);
					var cmd3 = new PlayerEventCommand { itemToEvent = EventItem.OnGiveupIAP, attributes = dic };
					Publish (cmd3);
				}
			});
			PurchaserManager.Instance.BuyConsumable (goods.DiamondProductID);
		}

		/// <summary>
		/// On success, only Ads and CN rows are credited here, with normal plus extra: for example,
		/// 100 + 20 adds 120, and then the game is saved. Dollar rows gain no diamonds in this
		/// method.
		/// </summary>
		public override void BuyCallBackCmd(ShopGoodsItemRootViewModel viewModel, bool arg) {
			base.BuyCallBackCmd(viewModel, arg);
			Debug.Log ("触发了钻石购买回调购买");
			var goods = viewModel as DiamondGoodsItemViewModel;
			if (arg) {
				if (viewModel.ExpendGType == ShopGType.Ads || viewModel.ExpendGType == ShopGType.CN) {
					dataService.UserCommonInfo.Diamond += goods.ExtraGetCount;
					dataService.UserCommonInfo.Diamond += goods.NormalGetCount;
					Publish (new D_Save ());
				}
			}

			// Ad rows keep LimitBuy set for one more second; every other type releases it at once,
			// on failure too.
			if (viewModel.ExpendGType == ShopGType.Ads) {
				Observable.Timer (TimeSpan.FromSeconds (1))
					.Subscribe (_ => {
						goods.LimitBuy = false;
					});
			} else {
				goods.LimitBuy = false;
			}
		}
	}
}
