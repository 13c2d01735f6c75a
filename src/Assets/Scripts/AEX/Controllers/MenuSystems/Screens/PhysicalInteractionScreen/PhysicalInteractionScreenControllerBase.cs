/*
 * Controller base for the physical interaction screen view model, wiring its six commands to
 * overridable methods. Initializing a view model points each command's Action at a handler that
 * casts the command's Sender back to PhysicalInteractionScreenViewModel and calls the matching
 * virtual method, then registers the view model with the injected manager; disposing removes it
 * again. The virtual methods are empty here, so a subclass overrides them to give each command
 * behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class PhysicalInteractionScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _PhysicalInteractionScreenViewModelManager;

        public PhysicalInteractionScreenControllerBase()
        {
        }

        /// <summary>
        /// Injected from uFrame's container under the name PhysicalInteractionScreen; it must be
        /// set before Initialize or DisposingViewModel run, since both call it.
        /// </summary>
        [uFrame.IOC.Inject("PhysicalInteractionScreen")]
        public IViewModelManager PhysicalInteractionScreenViewModelManager
        {
            get
            {
                return this._PhysicalInteractionScreenViewModelManager;
            }
            set
            {
                this._PhysicalInteractionScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<PhysicalInteractionScreenViewModel> PhysicalInteractionScreenViewModels
        {
            get
            {
                // OfType filters the manager's contents lazily, so each enumeration reflects the
                // view models registered at that moment.
                return System.Linq.Enumerable.OfType<PhysicalInteractionScreenViewModel>(this.PhysicalInteractionScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of another type reaches this
            // controller.
            this.InitializePhysicalInteractionScreen(((PhysicalInteractionScreenViewModel)(viewModel)));
        }

        public virtual PhysicalInteractionScreenViewModel CreatePhysicalInteractionScreen()
        {
            // Passes a fresh GUID string as the identifier, so each call asks Create for a new,
            // distinct view model.
            return ((PhysicalInteractionScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Builds the bare view model on this controller's event aggregator;
            // CreatePhysicalInteractionScreen casts what Create returns back to this type.
            return new PhysicalInteractionScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializePhysicalInteractionScreen(PhysicalInteractionScreenViewModel viewModel)
        {
            // Assigning Action replaces any earlier handler, so each command runs exactly the one
            // handler set here.
            viewModel.GetExtraMaxLifeCmd.Action = this.GetExtraMaxLifeCmdHandler;
            viewModel.InviteFriendsCmd.Action = this.InviteFriendsCmdHandler;
            viewModel.UpdatePhysicalScreenCmd.Action = this.UpdatePhysicalScreenCmdHandler;
            viewModel.SendLifesCmd.Action = this.SendLifesCmdHandler;
            viewModel.ReceiveLifesCmd.Action = this.ReceiveLifesCmdHandler;
            viewModel.WathchAdsCmd.Action = this.WathchAdsCmdHandler;
            // Registration comes after every command is wired, so anything enumerating the manager
            // sees only fully wired view models.
            this.PhysicalInteractionScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing it keeps PhysicalInteractionScreenViewModels from yielding disposed view
            // models.
            this.PhysicalInteractionScreenViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Empty hook, like the five below; the argument is null when the command's Sender is not a
        /// PhysicalInteractionScreenViewModel.
        /// </summary>
        public virtual void GetExtraMaxLifeCmd(PhysicalInteractionScreenViewModel viewModel)
        {
        }

        public virtual void InviteFriendsCmd(PhysicalInteractionScreenViewModel viewModel)
        {
        }

        public virtual void UpdatePhysicalScreenCmd(PhysicalInteractionScreenViewModel viewModel)
        {
        }

        public virtual void SendLifesCmd(PhysicalInteractionScreenViewModel viewModel)
        {
        }

        public virtual void ReceiveLifesCmd(PhysicalInteractionScreenViewModel viewModel)
        {
        }

        public virtual void WathchAdsCmd(PhysicalInteractionScreenViewModel viewModel)
        {
        }

        public virtual void GetExtraMaxLifeCmdHandler(GetExtraMaxLifeCmdCommand command)
        {
            // The as cast gives null rather than throwing when Sender is null or of another type,
            // and passes that null on to the override.
            this.GetExtraMaxLifeCmd((command.Sender as PhysicalInteractionScreenViewModel));
        }

        public virtual void InviteFriendsCmdHandler(InviteFriendsCmdCommand command)
        {
            this.InviteFriendsCmd((command.Sender as PhysicalInteractionScreenViewModel));
        }

        public virtual void UpdatePhysicalScreenCmdHandler(UpdatePhysicalScreenCmdCommand command)
        {
            this.UpdatePhysicalScreenCmd((command.Sender as PhysicalInteractionScreenViewModel));
        }

        public virtual void SendLifesCmdHandler(SendLifesCmdCommand command)
        {
            this.SendLifesCmd((command.Sender as PhysicalInteractionScreenViewModel));
        }

        public virtual void ReceiveLifesCmdHandler(ReceiveLifesCmdCommand command)
        {
            this.ReceiveLifesCmd((command.Sender as PhysicalInteractionScreenViewModel));
        }

        public virtual void WathchAdsCmdHandler(WathchAdsCmdCommand command)
        {
            this.WathchAdsCmd((command.Sender as PhysicalInteractionScreenViewModel));
        }
    }
}
