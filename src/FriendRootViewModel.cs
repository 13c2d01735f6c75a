namespace RenleDor.AEX {
    using UniRx;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.Serialization;
    using UnityEngine;
    
    
    /// <summary>
    /// This class represents the view model for FriendRoot
    /// </summary>
    public class FriendRootViewModel : FriendRootViewModelBase {
        
        public FriendRootViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
