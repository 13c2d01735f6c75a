/*
 * Character view model with a plain flag that CharacterService sets true for requested skin
 * changes and false for silent syncs.
 */
using UnityEngine;
namespace RenleDor.AEX {
    public class SkeletonCharacterViewModel : SkeletonCharacterViewModelBase
    {
		public bool NeedPlayChangeSkinAnim;
        public SkeletonCharacterViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
