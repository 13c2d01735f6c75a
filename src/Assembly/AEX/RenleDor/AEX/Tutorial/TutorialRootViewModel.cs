/*
 * The concrete tutorial root view model. It only forwards the event aggregator to its base.
 */
using uFrame.MVVM;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    public class TutorialRootViewModel : TutorialRootViewModelBase
    {

        public TutorialRootViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
