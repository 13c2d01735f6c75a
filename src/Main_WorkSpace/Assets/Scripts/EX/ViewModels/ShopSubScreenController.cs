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

        // the tab's goods (each tab's controller names its goods and price table): one for each row of the table, the row's
        // index its GoodsId
        protected void InitGoods<T>(ShopSubScreenViewModel viewModel, JArray table) where T : ShopGoodsItemRootViewModel
        {
            viewModel.GoodsCollections.Clear();
            for (int i = 0; table != null && i < table.Count; i++)
            {
                T goods = CreateViewModel<T>();
                goods.GoodsId = i;
                goods.ExecuteInitShopGoodsCmd();
                viewModel.GoodsCollections.Add(goods);
            }
        }
    }
}
