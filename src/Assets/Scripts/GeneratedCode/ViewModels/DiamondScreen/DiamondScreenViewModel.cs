/*
 * Wraps the diamond screen's base view model, passing the event aggregator straight through and
 * adding no state or behaviour of its own.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Serialization;
using uFrame.Attributes;
using UnityEngine;
namespace RenleDor.AEX
{
    public class DiamondScreenViewModel : DiamondScreenViewModelBase
    {
        public DiamondScreenViewModel (IEventAggregator aggregator) : base (aggregator)
        {
        }
    }
}
