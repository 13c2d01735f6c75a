/*
 * Adds a read-only Index that returns the base ShowIndex value unchanged.
 */
using uFrame.Kernel;

namespace RenleDor.AEX
{
    public class RecordItemViewModel : RecordItemViewModelBase
    {
        public RecordItemViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }

        public int Index
        {
            get { return ShowIndex; }
        }
    }
}
