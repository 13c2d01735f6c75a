/*
 * Path stage element that adds plain fields for break and auto-generation rules and a circle's
 * centre and radius. Read and Write never serialize these fields.
 */
using UnityEngine;

namespace RenleDor.AEX {
    
    
    public class PathObjectViewModel : PathObjectViewModelBase {
        
        public bool breakProhibited;
        
        public bool isBreakDelete;
        
        public bool IsAutoGenerateAtStart;
        
        public bool skip_longtapcircle_to_line;
        
        public Vector3 CircleCentre;
        
        public float CircleRadius;
        
        public PathObjectViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
