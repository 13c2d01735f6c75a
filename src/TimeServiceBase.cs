/*
 * Subscribes one event type to an empty virtual handler in Setup after base.Setup(); a subclass
 * override gives it behaviour.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class TimeServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
            OnEvent<T_SetTimeDifference>().Subscribe(T_SetTimeDifferenceHandler);
        }

        public virtual void T_SetTimeDifferenceHandler(T_SetTimeDifference data) {
        }
    }
}
