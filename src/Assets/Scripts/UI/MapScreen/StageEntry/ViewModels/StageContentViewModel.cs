/*
 * Concrete stage content view model; it only passes the event aggregator to its base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
    
namespace RenleDor.AEX
{
    public class StageContentViewModel : StageContentViewModelBase 
    {
        public StageContentViewModel(IEventAggregator aggregator) : base(aggregator){}
    }
}
