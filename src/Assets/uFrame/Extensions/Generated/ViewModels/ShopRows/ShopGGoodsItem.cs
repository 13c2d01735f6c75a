/*
 * Gives plain shop rows their controller, passing initialization and the goods setup command
 * straight to the base class.
 */
namespace RenleDor.AEX
{
    using uFrame.IOC;

    public class ShopGGoodsItemController : ShopGGoodsItemControllerBase
    {
        [Inject]
        public DataService dataService;

        public ShopGGoodsItemController()
        {

        }

		public override void InitializeShopGGoodsItem(ShopGGoodsItemViewModel viewModel) {
			base.InitializeShopGGoodsItem(viewModel);
		}

		public override void InitShopGoodsCmd(ShopGoodsItemRootViewModel viewModel) {
			base.InitShopGoodsCmd(viewModel);
		}
	}
}
