using uFrame.Attributes;
using uFrame.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

namespace RenleDor.AEX
{
    /// <summary>
    /// This class is meant for extending the view model functionality. This is the preferred class to modify.
    /// NOTE: Do not modify the code in FooBarViewModelBase, instead inherit from it and override it's functionality.
    /// </summary>
    public class SkinScreenViewModel : SkinScreenViewModelBase
    {
        public SkinScreenViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
