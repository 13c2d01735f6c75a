/*
 * Subscribes six event types to virtual handlers when Setup runs, after base.Setup(); each handler
 * body is empty, so a subclass gives an event meaning by overriding its handler, and the delegate
 * bound in Setup dispatches to that override.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class FacebookServiceBase : SystemServiceMonoBehavior {
        /// <summary>
        /// A subclass that overrides Setup must call this version, or the six subscriptions are
        /// never made.
        /// </summary>
        public override void Setup() {
            base.Setup();
            OnEvent<F_Init>().Subscribe(F_InitHandler);
            OnEvent<F_Login>().Subscribe(F_LoginHandler);
            OnEvent<F_Logout>().Subscribe(F_LogoutHandler);
            OnEvent<F_AppInvite>().Subscribe(F_AppInviteHandler);
            OnEvent<F_ShareLink>().Subscribe(F_ShareLinkHandler);
            OnEvent<F_RetrieveUserPicture>().Subscribe(F_RetrieveUserPictureHandler);
        }

        public virtual void F_InitHandler(F_Init data) {
        }

        public virtual void F_LoginHandler(F_Login data) {
        }

        public virtual void F_LogoutHandler(F_Logout data) {
        }

        public virtual void F_AppInviteHandler(F_AppInvite data) {
        }

        public virtual void F_ShareLinkHandler(F_ShareLink data) {
        }

        public virtual void F_RetrieveUserPictureHandler(F_RetrieveUserPicture data) {
        }
    }
}
