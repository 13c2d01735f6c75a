//-------------------------------------
// this class is generated automatically
//-------------------------------------
using uFrame.MVVM;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    /// <summary>
    /// Concrete TII root view model that the system loader creates and registers; all properties,
    /// signals and serialization come from TIIRootViewModelBase.
    /// </summary>
    public class TIIRootViewModel : TIIRootViewModelBase
    {

        public TIIRootViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
