/*
 * Adds nothing to ShopSubScreenViewModel; the constructor only passes the event aggregator on.
 */
using uFrame.MVVM;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    public class SnailSkinScreenViewModelBase : ShopSubScreenViewModel
    {
        public SnailSkinScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
