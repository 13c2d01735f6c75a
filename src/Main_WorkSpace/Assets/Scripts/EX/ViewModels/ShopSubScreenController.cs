using Newtonsoft.Json.Linq;
using uFrame.IOC;

namespace RenleDor.AEX
{
    public class ShopSubScreenController : ShopSubScreenControllerBase
    {
        [Inject]
        public DataService dataService;

        public ShopSubScreenController()
        {
        }

        public override void InitScreenAfterBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenAfterBindCmd(viewModel);
            ((ShopSubScreenViewModel)viewModel).ExecuteInitShopSubScreenCmd();
        }

        // the tab's goods: one for each row of its price table, the row's index its GoodsId
        public override void InitShopSubScreenCmd(ShopSubScreenViewModel viewModel)
        {
            base.InitShopSubScreenCmd(viewModel);
            JArray table = viewModel is DiamondScreenViewModel ? dataService.GeneralInfo.DiamondPriceTable
                : viewModel is GiftBoxScreenViewModel ? dataService.GeneralInfo.GiftPriceTable
                : viewModel is SnailSkinScreenViewModel ? dataService.GeneralInfo.ShellPriceTable : null;
            viewModel.GoodsCollections.Clear();
            for (int i = 0; table != null && i < table.Count; i++)
            {
                ShopGoodsItemRootViewModel goods = viewModel is DiamondScreenViewModel ? CreateViewModel<DiamondGoodsItemViewModel>()
                    : viewModel is GiftBoxScreenViewModel ? (ShopGoodsItemRootViewModel)CreateViewModel<GiftBoxGoodsItemViewModel>()
                    : CreateViewModel<ShopSkinGoodsItemViewModel>();
                goods.GoodsId = i;
                goods.ExecuteInitShopGoodsCmd();
                viewModel.GoodsCollections.Add(goods);
            }
        }
    }
}
