/*
 * Adds an on_process flag to the nickname panel view model, initially false.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TIINicknamePanelViewModel : TIINicknamePanelViewModelBase
    {
        public bool on_process = false;
        public TIINicknamePanelViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {

        }
    }
}
