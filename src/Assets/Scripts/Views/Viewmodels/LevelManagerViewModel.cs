/*
 * Extends the generated level manager view model with a public BlackHoleSnailStartPosition vector
 * and passes the aggregator through.
 */
namespace RenleDor.AEX
{
	using UnityEngine;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    public class LevelManagerViewModel : LevelManagerViewModelBase
    {
		public Vector3 BlackHoleSnailStartPosition;

        public LevelManagerViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
