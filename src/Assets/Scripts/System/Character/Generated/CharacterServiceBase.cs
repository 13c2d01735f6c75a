/*
 * Setup subscribes the two virtual handlers to their event types; subclasses override the
 * handlers. An override of Setup must call base.Setup, or no events reach the handlers.
 */
using System;
using UnityEngine;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;
using RenleDor.AEX;
namespace RenleDor.AEX {
    public class CharacterServiceBase : uFrame.Kernel.SystemServiceMonoBehavior {

        public CharacterServiceBase() {
        }

        public override void Setup() {
            base.Setup();
            this.OnEvent<RequestCharacterInGUICommand>().Subscribe(RequestCharacterInGUICommandHandler);
            this.OnEvent<RequestChangeSkinCommandCommand>().Subscribe(RequestChangeSkinCommandHandler);
        }

        public virtual void RequestCharacterInGUICommandHandler(RequestCharacterInGUICommand data) {
        }

        public virtual void RequestChangeSkinCommandHandler(RequestChangeSkinCommandCommand data) {
        }
    }
}
