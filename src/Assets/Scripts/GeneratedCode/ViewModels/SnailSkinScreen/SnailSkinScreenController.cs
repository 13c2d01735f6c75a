/*
 * Controller for the skin shop screen: after the base shop setup runs, it fills the screen's goods
 * from the shell price table as ShopSkinGoodsItemViewModel items.
 */
namespace RenleDor.AEX
{
    public class SnailSkinScreenController : SnailSkinScreenControllerBase
    {
        public SnailSkinScreenController()
        {
        }

        public override void InitShopSubScreenCmd(ShopSubScreenViewModel viewModel)
        {
            base.InitShopSubScreenCmd(viewModel);
            // The base setup runs first, and InitGoods then reads
            // dataService.GeneralInfo.ShellPriceTable, so that table must already be loaded.
            InitGoods<ShopSkinGoodsItemViewModel>(viewModel, dataService.GeneralInfo.ShellPriceTable);
        }
    }
}
