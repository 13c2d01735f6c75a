/*
 * Controls shop skin goods items. Initialization hooks each item view model to its own promotion
 * and ownership changes and to events from the skin, menu and purchasing services, and price setup
 * fills in the item's cost and display text for its currency. Purchases enter through
 * BuyShopGoodsCmd, which ignores owned items and dispatches on ExpendGType to diamond, dollar or
 * CN payment; successful payments end in SucceedBuyCallBack, which grants the skin and publishes a
 * save. InitShopGoodsCmd recomputes ownership from DataService and, for unowned items, sets the CN
 * currency and a zero promotion type.
 */
using uFrame.MVVM;
using UniRx;

namespace RenleDor.AEX
{
    public class ShopSkinGoodsItemController : ShopSkinGoodsItemControllerBase
    {
        [uFrame.IOC.Inject]
        public DataService dataService;
        /// <summary>
        /// A PromotionType change reprices the item, and IsOwn turning true resets PromotionType to
        /// 0. Closures are also added to three shared service events, each capturing this
        /// viewModel, so every initialized item reacts to those events separately.
        /// </summary>
        public override void InitializeShopSkinGoodsItem(ShopSkinGoodsItemViewModel viewModel)
        {
            base.InitializeShopSkinGoodsItem(viewModel);
            viewModel.PromotionTypeProperty.Subscribe((int type) =>
            {
                InitGoodsPrice(viewModel);
            });
            viewModel.IsOwnProperty.Subscribe((bool own) =>
            {
                if (own)
                {
                    viewModel.PromotionType = 0;
                }
            });
            // An Id of -1 marks every item owned, because each item's handler matches it; any
            // other Id marks only the item whose SkinId equals it.
            SnailSkinUIService.Instance.GetNewHandler += (int Id) =>
            {
                if (Id == -1)
                {
                    if (!viewModel.IsOwn)
                        viewModel.IsOwn = true;
                }
                else if (Id == viewModel.SkinId && !viewModel.IsOwn)
                {
                    viewModel.IsOwn = true;
                }
            };
            // Returns when IsOwn already agrees with the user's owned-skin list. Otherwise, an
            // item now in the list becomes owned, and one missing from it reruns InitShopGoodsCmd.
            // For example, IsOwn true with SkinId absent leads to reinitialization, which sets
            // IsOwn false unless OwnAllSanilSkin is set.
            MenuService.Instance.ChangePlayerEvent += () =>
            {
                if (viewModel.IsOwn == dataService.UserCommonInfo.OwnSnailSkinIdArray.Contains(viewModel.SkinId))
                    return;

                if (dataService.UserCommonInfo.OwnSnailSkinIdArray.Contains(viewModel.SkinId))
                    viewModel.IsOwn = true;
                else
                    viewModel.ExecuteInitShopGoodsCmd();

            };
            // When the store finishes initializing, Dollar items take the store's price text for
            // the id from GetIAPProductId; items in other currencies keep their text.
            PurchaserManager.Instance.OnInitializedHandler += () =>
            {
                if (viewModel.ExpendGType == ShopGType.Dollar)
                {
                    string id = viewModel.GetIAPProductId();
                    viewModel.ExpendMoneyTextShow = PurchaserManager.Instance.GetProductPriceWithId(id);
                }
            };
        }
        /// <summary>
        /// ExpendGCount is set before the display text because the text is formatted from it; the
        /// ProductId and ProductDescribe stored here are what CNPay later sends.
        /// </summary>
        void InitCNPrice(ShopSkinGoodsItemViewModel goods)
        {
            var priceConfig = dataService.GeneralInfo.ShellPriceTable[goods.GoodsId];

            goods.ExpendGCount = goods.GetSkinCNPrice();
            goods.ExpendMoneyTextShow = CNPayUIService.Instance.GetShowCNPrice(goods.ExpendGCount);
            goods.ProductId = goods.GetProductID();
            goods.ProductDescribe = goods.GetCNProductDescribe();
        }
        /// <summary>
        /// OldExpendMoneyTextShow is filled only for PromotionType -1, so other promotion types
        /// keep whatever old text was there; both the shown text and ExpendGCount come from
        /// GetSkinDiamondPrice.
        /// </summary>
        void InitDiamondPrice(ShopSkinGoodsItemViewModel goods)
        {
            var priceConfig = dataService.GeneralInfo.ShellPriceTable[goods.GoodsId];
            if (goods.PromotionType == -1)
            {
                goods.OldExpendMoneyTextShow
                    = goods.GetSkinOldDiamondPrice().ToString();
            }
            goods.ExpendMoneyTextShow
                = goods.GetSkinDiamondPrice().ToString();
            goods.ExpendGCount = goods.GetSkinDiamondPrice();
        }
        void InitDollarPrice(ShopSkinGoodsItemViewModel goods)
        {
            string id = goods.ProductId;
            goods.ExpendMoneyTextShow = PurchaserManager.Instance.GetProductPriceWithId(id);
        }
        /// <summary>
        /// Owned items keep their current price fields; a type other than Diamond, Dollar or CN
        /// also leaves them untouched.
        /// </summary>
        public void InitGoodsPrice(ShopSkinGoodsItemViewModel goods)
        {
            if (!goods.IsOwn)
            {
                var priceConfig = dataService.GeneralInfo.ShellPriceTable[goods.GoodsId];
                if (goods.ExpendGType == ShopGType.Diamond)
                {
                    InitDiamondPrice(goods);
                }
                else if (goods.ExpendGType == ShopGType.Dollar)
                {
                    InitDollarPrice(goods);
                }
                else if (goods.ExpendGType == ShopGType.CN)
                {
                    InitCNPrice(goods);
                }
            }
        }
        /// <summary>
        /// Marks the skin owned, publishes a BuyWithDiamondsCommand whose count is ExpendGCount
        /// truncated to int, then asks SnailSkinUIService to grant the skin.
        /// </summary>
        void GetCurrentSkin(ShopSkinGoodsItemViewModel skinGoods)
        {
            skinGoods.IsOwn = true;
            BuyWithDiamondsCommand sendNotificationCmd = new BuyWithDiamondsCommand();

            sendNotificationCmd.itemToBuy = BuyItem.SnailShell;
            sendNotificationCmd.itemID = skinGoods.SkinId.ToString();
            sendNotificationCmd.diamondsCount = (int)skinGoods.ExpendGCount;
            
            Publish(sendNotificationCmd);
            SnailSkinUIService.Instance.TryGetNewSnailSkin(skinGoods.SkinId);
        }
        /// <summary>
        /// If the balance is 120 and ExpendGCount is 80.5, the check passes and ChangeDiamond
        /// receives -80 because the cast truncates; its callback runs SucceedBuyCallBack. A balance
        /// of 50 instead publishes the buy-diamond tip with the shop screen as its origin. In both
        /// branches the main screen's Diamond is then copied from DataService.
        /// </summary>
        public override void DiamondPay(ShopGoodsItemRootViewModel viewModel)
        {
            base.DiamondPay(viewModel);
            var shopSkin = (viewModel as ShopSkinGoodsItemViewModel);
            if (dataService.UserCommonInfo.Diamond >= shopSkin.ExpendGCount)
            {
                MenuService.Instance.ChangeDiamond(-(int)shopSkin.ExpendGCount,
                null, () => { SucceedBuyCallBack(shopSkin); }, null);
            }
            else
            {
                RequestOpenBuyTipScreenCommand OpenTipCmd = new RequestOpenBuyTipScreenCommand();
                OpenTipCmd.State = BuyTipState.BuyDiamond;
                OpenTipCmd.FromScreenType = typeof(ShopScreenViewModel);
                Publish(OpenTipCmd);
            }
            var mainScreen = (MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel);
            mainScreen.Diamond = dataService.UserCommonInfo.Diamond;
        }
        /// <summary>
        /// Uses the ProductId and ProductDescribe filled by InitCNPrice and localizes the
        /// description key through I2 Localization. Success runs SucceedBuyCallBack, and the
        /// failure callback does nothing.
        /// </summary>
        public override void CNPay(ShopGoodsItemRootViewModel viewModel)
        {
            base.CNPay(viewModel);
            var goods = (viewModel as ShopSkinGoodsItemViewModel);
            CNPay_PayCommand cmd = new CNPay_PayCommand();
            cmd.ProductID = goods.ProductId;
            cmd.SucessCallBack = () => { SucceedBuyCallBack(goods); };
            cmd.FailedCallBack = () => { };
            cmd.Price = goods.ExpendGCount;
            cmd.Describe = I2.Loc.ScriptLocalization.Get(goods.ProductDescribe);
            Publish(cmd);
        }
        /// <summary>
        /// Only the item with SkinId -1 goes to the store here. The result callback is registered
        /// before BuyConsumable starts, and the IAP buttons stay disabled until that callback
        /// reports, whether or not the purchase succeeded.
        /// </summary>
        public override void DollarPay(ShopGoodsItemRootViewModel viewModel)
        {
            base.DollarPay(viewModel);
            var shopSkin = (viewModel as ShopSkinGoodsItemViewModel);
            if (shopSkin.SkinId == -1)
            {
                string id = shopSkin.ProductId;
                PurchaserManager.Instance.ProductCallBackAdd(id, (bool b) =>
                {
                    PurchaserManager.Instance.SwitchIAPButtonInteractable(true);
                    if (b)
                        SucceedBuyCallBack(shopSkin);
                });
                PurchaserManager.Instance.SwitchIAPButtonInteractable(false);
                PurchaserManager.Instance.BuyConsumable(id);
            }
        }
        /// <summary>
        /// Owned items return without paying. A view model that is not a ShopSkinGoodsItemViewModel
        /// makes the cast null, and the IsOwn read then throws.
        /// </summary>
        public override void BuyShopGoodsCmd(ShopGoodsItemRootViewModel viewModel, BuyShopGoodsCmdCommand arg)
        {
            var shopSkin = (viewModel as ShopSkinGoodsItemViewModel);
            if (shopSkin.IsOwn)
                return;
            if (shopSkin.ExpendGType == ShopGType.Diamond)
            {
                DiamondPay(viewModel);
            }
            else if (shopSkin.ExpendGType == ShopGType.Dollar)
            {
                DollarPay(viewModel);
            }
            else if (shopSkin.ExpendGType == ShopGType.CN)
            {
                CNPay(viewModel);
            }
        }
        /// <summary>
        /// For SkinId -1, only a CN purchase grants all skins through PurchaseUIManager. Any other
        /// skin is granted individually and BuyCallBackCmd is raised with true. A D_Save is
        /// published in every case.
        /// </summary>
        void SucceedBuyCallBack(ShopSkinGoodsItemViewModel shopSkin)
        {
            if (shopSkin.SkinId == -1)
            {
                if (shopSkin.ExpendGType == ShopGType.CN)
                {
                    PurchaseUIManager.Instance.BuyAllSnailSkin();
                }
            }
            else
            {
                GetCurrentSkin(shopSkin);
                shopSkin.ExecuteBuyCallBackCmd(true);
            }
            Publish(new D_Save());
        }
        void OwnAllJudgeSkinData(ShopSkinGoodsItemViewModel viewModel)
        {
            for (int i = 0; i < dataService.GeneralInfo.ShellPriceTable.Count; i++)
            {
                int skinId = viewModel.ShellId;
                SnailSkinUIService.Instance.TryGetNewSnailSkin(skinId);
            }
        }
        /// <summary>
        /// SkinId is copied from ShellId, and the -1 item skips the SkinDic name lookup.
        /// OwnAllSanilSkin makes every item owned regardless of the owned-skin list.
        /// </summary>
        public override void InitShopGoodsCmd(ShopGoodsItemRootViewModel viewModel)
        {
            base.InitShopGoodsCmd(viewModel);
            var skinGoods = viewModel as ShopSkinGoodsItemViewModel;
            var priceConfig = dataService.GeneralInfo.ShellPriceTable[skinGoods.GoodsId];
            skinGoods.SkinId = skinGoods.ShellId;
            skinGoods.IsHot = skinGoods.GetIsHot();
            if (skinGoods.SkinId != -1)
            {
                skinGoods.SkinName.Value = (string)dataService.GeneralInfo.SkinDic[skinGoods.SkinId.ToString()]["name"];
            }
            if (skinGoods.SkinId == -1 && dataService.UserCommonInfo.OwnAllSanilSkin)
            {
                OwnAllJudgeSkinData(skinGoods);
            }
            if (dataService.UserCommonInfo.OwnAllSanilSkin)
            {
                skinGoods.IsOwn = true;
            }
            else if (dataService.UserCommonInfo.OwnSnailSkinIdArray.Contains(skinGoods.SkinId))
            {
                skinGoods.IsOwn = true;
            }
            else
            {
                skinGoods.IsOwn = false;
            }
            skinGoods.GoodsShowIndex = skinGoods.GetShowIdex();
            // Owned items stop here with PromotionType 0 and keep their current ExpendGType.
            if (skinGoods.IsOwn)
            {
                skinGoods.PromotionType = 0;
                return;
            }
            // ExpendGType is set before PromotionType, so any repricing run from the PromotionType
            // subscription picks the CN branch.
            skinGoods.ExpendGType = ShopGType.CN;
            skinGoods.PromotionType = 0;
        }
    }
}
