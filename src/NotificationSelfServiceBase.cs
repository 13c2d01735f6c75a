/*
 * Subscribes two event types to empty virtual handlers in Setup after base.Setup(); overrides in a
 * subclass decide what each event does.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class NotificationSelfServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
            OnEvent<N_RegisterIOSNative>().Subscribe(N_RegisterIOSNativeHandler);
            OnEvent<N_RegisterAndroidNative>().Subscribe(N_RegisterAndroidNativeHandler);
        }

        /// <summary>
        /// Ignores the event unless overridden.
        /// </summary>
        public virtual void N_RegisterIOSNativeHandler(N_RegisterIOSNative data) {
        }

        public virtual void N_RegisterAndroidNativeHandler(N_RegisterAndroidNative data) {
        }
    }
}
