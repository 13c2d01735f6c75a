/*
 * A view-model type over MenuCommonScreenViewModel that adds no members. Its constructor only
 * hands the event aggregator to the base.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class CenterCommonScreenViewModelBase : MenuCommonScreenViewModel {

        public CenterCommonScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
