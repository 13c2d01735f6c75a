/*
 * Normal-skill main object view model; declares only a constructor forwarding the aggregator to
 * MainObjectViewModel.
 */
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class MainObject_SkillNormalViewModelBase : MainObjectViewModel
    {

        public MainObject_SkillNormalViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
