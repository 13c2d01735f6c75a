/*
 * Extends the base view model with nothing beyond a forwarding constructor.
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
    public class SnailSkinScreenViewModel : SnailSkinScreenViewModelBase
    {
        /// <summary>
        /// Passes the event aggregator as is to the base constructor.
        /// </summary>
        public SnailSkinScreenViewModel (IEventAggregator aggregator) : base (aggregator)
        {
        }
    }
}
