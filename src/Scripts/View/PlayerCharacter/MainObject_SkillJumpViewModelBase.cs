/*
 * Jump-skill main object view model; adds no members beyond a constructor forwarding the
 * aggregator to MainObjectViewModel.
 */
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class MainObject_SkillJumpViewModelBase : MainObjectViewModel
    {

        public MainObject_SkillJumpViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
