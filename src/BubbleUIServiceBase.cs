/*
 * Service that, on Setup, subscribes to OpenBubbleUICommand events and sends each to a virtual
 * handler that is empty unless overridden.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class BubbleUIServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
            OnEvent<OpenBubbleUICommand>().Subscribe(OpenBubbleUICommandHandler);
        }

        public virtual void OpenBubbleUICommandHandler(OpenBubbleUICommand data) {
        }
    }
}
