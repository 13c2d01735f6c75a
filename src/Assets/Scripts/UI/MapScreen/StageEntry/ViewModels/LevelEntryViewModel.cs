/*
 * Concrete level entry view model; it adds the public fields IsUsingGCProp, StageInfoIndex and
 * CanGetBox to its base.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
    
namespace RenleDor.AEX
{
    public class LevelEntryViewModel : LevelEntryViewModelBase 
    {
        public bool IsUsingGCProp;
        public int StageInfoIndex;
        public bool CanGetBox;

        public LevelEntryViewModel(IEventAggregator aggregator) : base(aggregator){}
    }
}
