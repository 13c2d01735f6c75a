/*
 * A view-model type over MenuCommonScreenViewModel that only forwards the event aggregator.
 */
using uFrame.MVVM;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    public class RequestScreenViewModelBase : MenuCommonScreenViewModel
    {
        public RequestScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
