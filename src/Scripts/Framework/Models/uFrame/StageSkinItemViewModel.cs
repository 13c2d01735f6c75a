using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;

namespace RenleDor.AEX
{
    public class StageSkinItemViewModel : StageSkinItemViewModelBase
    {
        public int StageNum;
        public int SkinIdNum;
        /// <summary>
        /// Creates a new StageSkinItemViewModel instance.  Use this for all construction in order to properly initialize the instance.
        /// </summary>
        public StageSkinItemViewModel(IEventAggregator aggregator) : base (aggregator)
        {
        }
    }
}
