/*
 * Diamond shop tab. After the shared sub-screen init, it calls InitGoods with
 * DiamondGoodsItemViewModel and the diamond price table.
 */
namespace RenleDor.AEX
{
    public class DiamondScreenController : DiamondScreenControllerBase
    {
        public DiamondScreenController()
        {
        }

        public override void InitShopSubScreenCmd(ShopSubScreenViewModel viewModel)
        {
            base.InitShopSubScreenCmd(viewModel);
            InitGoods<DiamondGoodsItemViewModel>(viewModel, dataService.GeneralInfo.DiamondPriceTable);
        }
    }
}
