/*
 * On Setup, subscribes each of thirteen friend-system event types (opening and closing, sending
 * and receiving lives, friend queries, request start and end, data logging, and send or receive
 * success and failure) to a virtual handler. Every handler is empty here, so a subclass overrides
 * the ones it needs.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX {
    public class FriendServiceBase : SystemServiceMonoBehavior {
        public override void Setup() {
            // Base setup runs first; the subscriptions follow, so no event reaches a handler
            // before Setup.
            base.Setup();
            // A method-group subscription binds to the virtual method, so a subclass override
            // receives the event without subscribing again.
            OnEvent<OpenFriendSystemCommand>().Subscribe(OpenFriendSystemHandler);
            OnEvent<CloseFriendSystemCommand>().Subscribe(CloseFriendSystemHandler);
            OnEvent<SendLifesCommand>().Subscribe(SendLifesHandler);
            OnEvent<ReceiveLifesCommand>().Subscribe(ReceiveLifesHandler);
            OnEvent<GetFriendsCanBeSendCommand>().Subscribe(GetFriendsCanBeSendHandler);
            OnEvent<GetFriendsLifeGotFromCommand>().Subscribe(GetFriendsLifeGotFromHandler);
            OnEvent<Friend_OnStartActiveRequestCommand>().Subscribe(Friend_OnStartActiveRequestHandler);
            OnEvent<Friend_OnEndActiveRequestCommand>().Subscribe(Friend_OnEndActiveRequestHandler);
            OnEvent<Friend_LogFriendDataCommand>().Subscribe(Friend_LogFriendDataHandler);
            // Success and failure of sending and receiving arrive as separate events, each with
            // its own handler.
            OnEvent<Friend_OnSendLifesFailedCommand>().Subscribe(Friend_OnSendLifesFailedHandler);
            OnEvent<Friend_OnSendLifesSucceedCommand>().Subscribe(Friend_OnSendLifesSucceedHandler);
            OnEvent<Friend_OnReceiveLifesFailedCommand>().Subscribe(Friend_OnReceiveLifesFailedHandler);
            OnEvent<Friend_OnReceiveLifesSucceedCommand>().Subscribe(Friend_OnReceiveLifesSucceedHandler);
        }

        /// <summary>
        /// Empty by default: the event arrives and has no effect unless overridden.
        /// </summary>
        public virtual void OpenFriendSystemHandler(OpenFriendSystemCommand data) {
        }

        public virtual void CloseFriendSystemHandler(CloseFriendSystemCommand data) {
        }

        public virtual void SendLifesHandler(SendLifesCommand data) {
        }

        public virtual void ReceiveLifesHandler(ReceiveLifesCommand data) {
        }

        public virtual void GetFriendsCanBeSendHandler(GetFriendsCanBeSendCommand data) {
        }

        public virtual void GetFriendsLifeGotFromHandler(GetFriendsLifeGotFromCommand data) {
        }

        public virtual void Friend_OnStartActiveRequestHandler(Friend_OnStartActiveRequestCommand data) {
        }

        public virtual void Friend_OnEndActiveRequestHandler(Friend_OnEndActiveRequestCommand data) {
        }

        public virtual void Friend_LogFriendDataHandler(Friend_LogFriendDataCommand data) {
        }

        public virtual void Friend_OnSendLifesFailedHandler(Friend_OnSendLifesFailedCommand data) {
        }

        public virtual void Friend_OnSendLifesSucceedHandler(Friend_OnSendLifesSucceedCommand data) {
        }

        public virtual void Friend_OnReceiveLifesFailedHandler(Friend_OnReceiveLifesFailedCommand data) {
        }

        public virtual void Friend_OnReceiveLifesSucceedHandler(Friend_OnReceiveLifesSucceedCommand data) {
        }
    }
}
