/*
 * Collectable view model that adds a plain Vector3 position, which the base Read and Write never
 * serialize.
 */
using UnityEngine;

namespace RenleDor.AEX {
    
    
    public class CollectableObjectViewModel : CollectableObjectViewModelBase {
        
        public Vector3 position;
        
        public CollectableObjectViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
