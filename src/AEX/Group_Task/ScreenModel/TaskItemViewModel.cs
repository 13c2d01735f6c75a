/*
 * View model carrying one settable integer, Index, and nothing else.
 */
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TaskItemViewModel : ViewModel
    {
        public TaskItemViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public int Index { get; set; }
    }
}
