/*
 * Adds plain public fields to MainObjectViewModelBase: a remembered position and several state
 * flags. All of them are zero or false after construction until other code sets them.
 */
namespace RenleDor.AEX
{
    using uFrame.MVVM;
    using UnityEngine;

    public class MainObjectViewModel : MainObjectViewModelBase
    {
        public Vector3 LastPosition;
        public bool is_over;
        public bool is_passing_portal;
        public bool flying_touch_ground;
        public bool had_turn_to_ball_already;
        public bool need_set_position_when_prebind;

        public MainObjectViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
