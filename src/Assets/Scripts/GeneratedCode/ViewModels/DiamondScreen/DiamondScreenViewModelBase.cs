/*
 * A view-model type over ShopSubScreenViewModel with no members beyond its constructor.
 */
using uFrame.MVVM;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    public class DiamondScreenViewModelBase : ShopSubScreenViewModel
    {
        public DiamondScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
