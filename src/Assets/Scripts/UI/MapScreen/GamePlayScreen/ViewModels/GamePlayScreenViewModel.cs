/*
 * Concrete game play screen view model; it only passes the event aggregator to its base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
    
namespace RenleDor.AEX
{
    public class GamePlayScreenViewModel : GamePlayScreenViewModelBase 
    {
        public GamePlayScreenViewModel(IEventAggregator aggregator) : base(aggregator){}
    }
}
