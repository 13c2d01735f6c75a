/*
 * Subscribes two event types to empty virtual handlers in Setup after base.Setup(), so only a
 * subclass's overrides give them any effect.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class RecordPlayUIServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            base.Setup();
            OnEvent<RPUI_Close>().Subscribe(RPUI_CloseHandler);
            OnEvent<RPUI_Progress>().Subscribe(RPUI_ProgressHandler);
        }

        public virtual void RPUI_CloseHandler(RPUI_Close data) {
        }

        public virtual void RPUI_ProgressHandler(RPUI_Progress data) {
        }
    }
}
