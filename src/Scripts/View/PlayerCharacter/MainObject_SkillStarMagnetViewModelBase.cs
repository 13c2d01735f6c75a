/*
 * Star-magnet skill main object view model; declares only a constructor forwarding the aggregator
 * to MainObjectViewModel.
 */
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class MainObject_SkillStarMagnetViewModelBase : MainObjectViewModel
    {

        public MainObject_SkillStarMagnetViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
