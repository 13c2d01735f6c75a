/*
 * After the base InitShopSubScreenCmd runs, this calls InitGoods with GiftBoxGoodsItemViewModel
 * and dataService.GeneralInfo.GiftPriceTable.
 */
namespace RenleDor.AEX
{
    public class GiftBoxScreenController : GiftBoxScreenControllerBase
    {
        public GiftBoxScreenController()
        {
        }

        public override void InitShopSubScreenCmd(ShopSubScreenViewModel viewModel)
        {
            base.InitShopSubScreenCmd(viewModel);
            InitGoods<GiftBoxGoodsItemViewModel>(viewModel, dataService.GeneralInfo.GiftPriceTable);
        }
    }
}
