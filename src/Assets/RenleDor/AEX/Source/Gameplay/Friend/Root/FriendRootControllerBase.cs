/*
 * Wires friend root view models to this controller: each one initialized here has its thirteen
 * commands routed to matching handlers and is added to the injected manager, and it is removed
 * again when disposed. A command's handler takes its sender as the view model and calls the
 * virtual method of the same name. All of those methods are empty here, and FriendRootController
 * overrides them to publish the work on. Commands reach these handlers only after
 * InitializeFriendRoot has set their Action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class FriendRootControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _FriendRootViewModelManager;

        public FriendRootControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name FriendRoot; InitializeFriendRoot and DisposingViewModel both
        /// call it, so it must be set first.
        /// </summary>
        [uFrame.IOC.Inject("FriendRoot")]
        public IViewModelManager FriendRootViewModelManager
        {
            get
            {
                return this._FriendRootViewModelManager;
            }
            set
            {
                this._FriendRootViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<FriendRootViewModel> FriendRootViewModels
        {
            get
            {
                // OfType filters the manager's entries down to FriendRootViewModel lazily, on each
                // enumeration.
                return System.Linq.Enumerable.OfType<FriendRootViewModel>(this.FriendRootViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // base.Initialize runs first; the explicit cast then throws InvalidCastException if
            // the view model is of another type.
            this.InitializeFriendRoot(((FriendRootViewModel)(viewModel)));
        }

        public virtual FriendRootViewModel CreateFriendRoot()
        {
            // A fresh GUID string is the identifier of each view model created this way.
            return ((FriendRootViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // The new view model shares this controller's EventAggregator.
            return new FriendRootViewModel(this.EventAggregator);
        }

        public virtual void InitializeFriendRoot(FriendRootViewModel viewModel)
        {
            // Each Action assignment replaces any handler set before, so initializing the same
            // view model again still routes to this controller.
            viewModel.SendLifes.Action = this.SendLifesHandler;
            viewModel.ReceiveLifes.Action = this.ReceiveLifesHandler;
            viewModel.GetFriendsCanBeSend.Action = this.GetFriendsCanBeSendHandler;
            viewModel.GetFriendsLifeGotFrom.Action = this.GetFriendsLifeGotFromHandler;
            viewModel.Friend_OnSendLifesFailed.Action = this.Friend_OnSendLifesFailedHandler;
            viewModel.Friend_OnSendLifesSucceed.Action = this.Friend_OnSendLifesSucceedHandler;
            viewModel.Friend_OnStartActiveRequest.Action = this.Friend_OnStartActiveRequestHandler;
            viewModel.Friend_OnEndActiveRequest.Action = this.Friend_OnEndActiveRequestHandler;
            viewModel.OpenFriendSystem.Action = this.OpenFriendSystemHandler;
            viewModel.CloseFriendSystem.Action = this.CloseFriendSystemHandler;
            viewModel.Friend_LogFriendData.Action = this.Friend_LogFriendDataHandler;
            viewModel.Friend_OnReceiveLifesSucceed.Action = this.Friend_OnReceiveLifesSucceedHandler;
            viewModel.Friend_OnReceiveLifesFailed.Action = this.Friend_OnReceiveLifesFailedHandler;
            // The view model joins the manager only after all thirteen commands are routed.
            this.FriendRootViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            // Removal is the counterpart of the Add in InitializeFriendRoot; a view model that was
            // never initialized here is still passed to Remove.
            base.DisposingViewModel(viewModel);
            this.FriendRootViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// These thirteen methods do nothing here; FriendRootController overrides each one to
        /// publish a command, and a handler may pass them null.
        /// </summary>
        public virtual void SendLifes(FriendRootViewModel viewModel)
        {
        }

        public virtual void ReceiveLifes(FriendRootViewModel viewModel)
        {
        }

        public virtual void GetFriendsCanBeSend(FriendRootViewModel viewModel)
        {
        }

        public virtual void GetFriendsLifeGotFrom(FriendRootViewModel viewModel)
        {
        }

        public virtual void Friend_OnSendLifesFailed(FriendRootViewModel viewModel)
        {
        }

        public virtual void Friend_OnSendLifesSucceed(FriendRootViewModel viewModel)
        {
        }

        public virtual void Friend_OnStartActiveRequest(FriendRootViewModel viewModel)
        {
        }

        public virtual void Friend_OnEndActiveRequest(FriendRootViewModel viewModel)
        {
        }

        public virtual void OpenFriendSystem(FriendRootViewModel viewModel)
        {
        }

        public virtual void CloseFriendSystem(FriendRootViewModel viewModel)
        {
        }

        public virtual void Friend_LogFriendData(FriendRootViewModel viewModel)
        {
        }

        public virtual void Friend_OnReceiveLifesSucceed(FriendRootViewModel viewModel)
        {
        }

        public virtual void Friend_OnReceiveLifesFailed(FriendRootViewModel viewModel)
        {
        }

        /// <summary>
        /// Each handler below turns a command back into the view model it came from: the as cast
        /// gives null when Sender is not a FriendRootViewModel, and that null is passed on.
        /// </summary>
        public virtual void SendLifesHandler(SendLifesCommand command)
        {
            this.SendLifes((command.Sender as FriendRootViewModel));
        }

        public virtual void ReceiveLifesHandler(ReceiveLifesCommand command)
        {
            this.ReceiveLifes((command.Sender as FriendRootViewModel));
        }

        /// <summary>
        /// The command's own fields are not read here; the override reads force_is_new_day from the
        /// view model instead.
        /// </summary>
        public virtual void GetFriendsCanBeSendHandler(GetFriendsCanBeSendCommand command)
        {
            this.GetFriendsCanBeSend((command.Sender as FriendRootViewModel));
        }

        public virtual void GetFriendsLifeGotFromHandler(GetFriendsLifeGotFromCommand command)
        {
            this.GetFriendsLifeGotFrom((command.Sender as FriendRootViewModel));
        }

        /// <summary>
        /// Failure and success reports arrive as commands too, and they go through the same
        /// sender-to-view-model step.
        /// </summary>
        public virtual void Friend_OnSendLifesFailedHandler(Friend_OnSendLifesFailedCommand command)
        {
            this.Friend_OnSendLifesFailed((command.Sender as FriendRootViewModel));
        }

        public virtual void Friend_OnSendLifesSucceedHandler(Friend_OnSendLifesSucceedCommand command)
        {
            this.Friend_OnSendLifesSucceed((command.Sender as FriendRootViewModel));
        }

        public virtual void Friend_OnStartActiveRequestHandler(Friend_OnStartActiveRequestCommand command)
        {
            this.Friend_OnStartActiveRequest((command.Sender as FriendRootViewModel));
        }

        public virtual void Friend_OnEndActiveRequestHandler(Friend_OnEndActiveRequestCommand command)
        {
            this.Friend_OnEndActiveRequest((command.Sender as FriendRootViewModel));
        }

        /// <summary>
        /// Opening and closing the friend system go through this same step.
        /// </summary>
        public virtual void OpenFriendSystemHandler(OpenFriendSystemCommand command)
        {
            this.OpenFriendSystem((command.Sender as FriendRootViewModel));
        }

        public virtual void CloseFriendSystemHandler(CloseFriendSystemCommand command)
        {
            this.CloseFriendSystem((command.Sender as FriendRootViewModel));
        }

        public virtual void Friend_LogFriendDataHandler(Friend_LogFriendDataCommand command)
        {
            this.Friend_LogFriendData((command.Sender as FriendRootViewModel));
        }

        public virtual void Friend_OnReceiveLifesSucceedHandler(Friend_OnReceiveLifesSucceedCommand command)
        {
            this.Friend_OnReceiveLifesSucceed((command.Sender as FriendRootViewModel));
        }

        public virtual void Friend_OnReceiveLifesFailedHandler(Friend_OnReceiveLifesFailedCommand command)
        {
            // Like every handler here, it passes only the sender on, and any field set on the
            // command is dropped at this point.
            this.Friend_OnReceiveLifesFailed((command.Sender as FriendRootViewModel));
        }
    }
}
