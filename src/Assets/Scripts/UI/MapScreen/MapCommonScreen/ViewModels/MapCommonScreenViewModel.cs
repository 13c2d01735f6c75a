/*
 * Concrete shared map screen view model; it only passes the event aggregator to its base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
    
namespace RenleDor.AEX
{
    public class MapCommonScreenViewModel : MapCommonScreenViewModelBase 
    {
        public MapCommonScreenViewModel(IEventAggregator aggregator) : base(aggregator){}
    }
}
