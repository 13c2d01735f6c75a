/*
 * Subscribes to the InitSnailSkinUIService event during Setup and routes each one to a virtual
 * handler that is empty here, so a subclass overrides the handler to react.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class SnailSkinUIServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
            OnEvent<InitSnailSkinUIService>().Subscribe(InitSnailSkinUIServiceHandler);
        }

        public virtual void InitSnailSkinUIServiceHandler(InitSnailSkinUIService data) {
        }
    }
}
