/*
 * A menu screen view model that can freeze its CanReceiveEvent flag and creates one
 * ScreenEventManager lazily.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX
{
    public class MenuCommonScreenViewModel : MenuCommonScreenViewModelBase
    {
        private ScreenEventManager screenEventManager;

        /// <summary>
        /// While this is true, writes to CanReceiveEvent are dropped without error, and reads still
        /// return the stored value.
        /// </summary>
        public bool ReceiveEventLock;

        public bool CanBack = true;

        public MenuCommonScreenViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public override bool CanReceiveEvent
        {
            get
            {
                return base.CanReceiveEvent;
            }
            set
            {
                // The base Read assigns through this override, so a locked model also ignores the
                // deserialized CanReceiveEvent value.
                if (ReceiveEventLock)
                {
                    return;
                }
                base.CanReceiveEvent = value;
            }
        }

        public ScreenEventManager ScreenEventManager
        {
            get
            {
                // The manager is built on first access and the same instance is returned
                // afterwards. None exists until something reads this property.
                if (screenEventManager == null)
                {
                    screenEventManager = new ScreenEventManager();
                }
                return screenEventManager;
            }
        }
    }
}
