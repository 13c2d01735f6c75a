/*
 * Subscribes one event type to an empty virtual handler in Setup, after base.Setup(), so a
 * subclass override decides how that event is handled.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class NotificationServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
            OnEvent<Noti_PostNotification>().Subscribe(Noti_PostNotificationHandler);
        }

        public virtual void Noti_PostNotificationHandler(Noti_PostNotification data) {
        }
    }
}
