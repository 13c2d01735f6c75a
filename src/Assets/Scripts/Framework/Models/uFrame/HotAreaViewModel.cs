using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;

namespace RenleDor.AEX
{
    public class HotAreaViewModel : HotAreaViewModelBase
    {
        /// <summary>
        /// Creates a new HotAreaViewModel instance.  Use this for all construction in order to properly initialize the instance.
        /// </summary>
        public HotAreaViewModel(IEventAggregator aggregator) : base (aggregator)
        {
        }

        public override bool ComputeCoolDownComplete()
        {
            return CoolDownRemainSeconds <= 0;
        }
    }
}
