/*
 * Shop goods item for diamonds. It adds a product ID, a name, a limit-buy flag and an observable
 * ads-waiting flag starting false to its base, and DiamondExpendPrice reuses the base's
 * ExpendMoneyTextShow.
 */
using uFrame.MVVM;
using UniRx;

namespace RenleDor.AEX
{
    public class DiamondGoodsItemViewModel : ShopGGoodsItemViewModel
    {
        public string DiamondProductID;

        public string DiamondProductName;

        public bool LimitBuy;

        public ReactiveProperty<bool> IsWaitingAds = new ReactiveProperty<bool>(false);

        public DiamondGoodsItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public string DiamondExpendPrice
        {
            get
            {
                return ExpendMoneyTextShow;
            }
        }

        public int GetEffectLevel
        {
            get
            {
                // Shifts GoodsId to start at 1; for example, GoodsId 0 gives effect level 1.
                return GoodsId + 1;
            }
        }
    }
}
