using ES2;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.ECS;
using uFrame.ECS.Systems;
using uFrame.IOC;
using uFrame.Serialization;
using uFrame.Attributes;
using UnityEngine;
using RenleDor.AEX.Events;
namespace RenleDor.AEX
{
    public class CenterCommonScreenViewModel : CenterCommonScreenViewModelBase
    {
        public CenterCommonScreenViewModel (IEventAggregator aggregator) : base (aggregator)
        {
        }
    }
}
