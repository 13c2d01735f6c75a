using uFrame.Kernel;

namespace RenleDor.AEX
{
    /// <summary>
    /// This class is meant for extending the view model functionality. This is the preferred class to modify.
    /// NOTE: Do not modify the code in FooBarViewModelBase, instead inherit from it and override it's functionality.
    /// </summary>
    public class PhysicalFriendItemViewModel : PhysicalFriendItemViewModelBase
    {
        public PhysicalFriendItemViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
