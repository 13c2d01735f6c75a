/*
 * Main object view model for the half-gravity skill; declares only a constructor passing the
 * aggregator to MainObjectViewModel.
 */
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class MainObject_SkillHalfGravityViewModelBase : MainObjectViewModel
    {

        public MainObject_SkillHalfGravityViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
