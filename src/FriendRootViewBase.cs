/*
 * Connects a Unity view component to a FriendRootViewModel: two serialized fields seed the view
 * model's values when it is initialized, and one Execute method per command stamps the command's
 * Sender and pushes it onto the matching signal. FriendRoot casts the attached view model each
 * time it is read, so every Execute method needs a view model of that type to be attached.
 */
namespace RenleDor.AEX {
    using System;
    using UniRx;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.Serialization;
    using UnityEngine;

    public class FriendRootViewBase : ViewBase {
        /// <summary>
        /// Serialized with the component but hidden from the Inspector; copied into the view model
        /// in InitializeViewModel, and nothing here copies a value back.
        /// </summary>
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public string _raw_playfabids;
        
        [HideInInspector()]
        [SerializeField()]
        [UFGroup("View Model Properties")]
        public bool _force_is_new_day;
        
        public override string DefaultIdentifier {
            get {
                return "FriendRoot";
            }
        }
        
        /// <summary>
        /// Matches the casts in FriendRoot and InitializeViewModel, which throw
        /// InvalidCastException for a view model of any other type.
        /// </summary>
        public override Type ViewModelType {
            get {
                return typeof(FriendRootViewModel);
            }
        }

        public FriendRootViewModel FriendRoot {
            get {
                return ((FriendRootViewModel)(base.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Runs base setup, then pushes both serialized values through the view model's plain
        /// setters, which need the view model's Bind to have created its property objects.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var viewModel = ((FriendRootViewModel)(model));
            viewModel.raw_playfabids = this._raw_playfabids;
            viewModel.force_is_new_day = this._force_is_new_day;
        }
        
        public override void Bind() {
            base.Bind();
        }
        
        /// <summary>
        /// Sets Sender to the attached view model, then calls OnNext on its signal directly; this
        /// skips the view model's Execute overloads, so overriding those does not affect commands
        /// sent from here.
        /// </summary>
        public virtual void ExecuteSendLifes(SendLifesCommand command) {
            // With no view model attached, FriendRoot is null, so Sender becomes null and the next
            // line throws NullReferenceException.
            command.Sender = FriendRoot;
            FriendRoot.SendLifes.OnNext(command);
        }
        
        public virtual void ExecuteReceiveLifes(ReceiveLifesCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.ReceiveLifes.OnNext(command);
        }
        
        public virtual void ExecuteGetFriendsCanBeSend(GetFriendsCanBeSendCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.GetFriendsCanBeSend.OnNext(command);
        }
        
        public virtual void ExecuteGetFriendsLifeGotFrom(GetFriendsLifeGotFromCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.GetFriendsLifeGotFrom.OnNext(command);
        }
        
        public virtual void ExecuteFriend_OnSendLifesFailed(Friend_OnSendLifesFailedCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.Friend_OnSendLifesFailed.OnNext(command);
        }
        
        public virtual void ExecuteFriend_OnSendLifesSucceed(Friend_OnSendLifesSucceedCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.Friend_OnSendLifesSucceed.OnNext(command);
        }
        
        public virtual void ExecuteFriend_OnStartActiveRequest(Friend_OnStartActiveRequestCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.Friend_OnStartActiveRequest.OnNext(command);
        }
        
        public virtual void ExecuteFriend_OnEndActiveRequest(Friend_OnEndActiveRequestCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.Friend_OnEndActiveRequest.OnNext(command);
        }
        
        public virtual void ExecuteOpenFriendSystem(OpenFriendSystemCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.OpenFriendSystem.OnNext(command);
        }
        
        public virtual void ExecuteCloseFriendSystem(CloseFriendSystemCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.CloseFriendSystem.OnNext(command);
        }
        
        public virtual void ExecuteFriend_LogFriendData(Friend_LogFriendDataCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.Friend_LogFriendData.OnNext(command);
        }
        
        public virtual void ExecuteFriend_OnReceiveLifesSucceed(Friend_OnReceiveLifesSucceedCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.Friend_OnReceiveLifesSucceed.OnNext(command);
        }
        
        /// <summary>
        /// Sender is overwritten on every call, so any value the caller set beforehand is lost.
        /// </summary>
        public virtual void ExecuteFriend_OnReceiveLifesFailed(Friend_OnReceiveLifesFailedCommand command) {
            command.Sender = FriendRoot;
            FriendRoot.Friend_OnReceiveLifesFailed.OnNext(command);
        }
    }
}
