/*
 * Target view model that adds a plain Vector3 position field on top of TargetObjectViewModelBase's
 * Reach command.
 */
using UnityEngine;

namespace RenleDor.AEX {
    
    
    public class TargetObjectViewModel : TargetObjectViewModelBase {
        
        public Vector3 position;
        
        public TargetObjectViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
