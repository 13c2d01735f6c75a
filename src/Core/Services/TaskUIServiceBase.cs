/*
 * Service that, on Setup, subscribes to RequestInitTaskUIService events and passes each to a
 * virtual handler that does nothing unless overridden.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class TaskUIServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
            OnEvent<RequestInitTaskUIService>().Subscribe(RequestInitTaskUIServiceHandler);
        }

        public virtual void RequestInitTaskUIServiceHandler(RequestInitTaskUIService data) {
        }
    }
}
