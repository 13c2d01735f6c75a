/*
 * Base for the role screen controller. InitializeRoleScreen points each of the view model's eight
 * commands at a handler here, then adds the view model to the manager injected as RoleScreen;
 * DisposingViewModel removes it. Each handler takes the command's Sender as a RoleScreenViewModel
 * and calls an empty virtual method of the same name. RoleScreenController overrides all of these
 * except the two ShowUse methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class RoleScreenControllerBase : CenterCommonScreenController
    {
        private IViewModelManager _RoleScreenViewModelManager;

        public RoleScreenControllerBase()
        {
        }

        /// <summary>
        /// The uFrame container fills this by the name RoleScreen. InitializeRoleScreen and
        /// DisposingViewModel both need it set.
        /// </summary>
        [uFrame.IOC.Inject("RoleScreen")]
        public IViewModelManager RoleScreenViewModelManager
        {
            get
            {
                return this._RoleScreenViewModelManager;
            }
            set
            {
                this._RoleScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<RoleScreenViewModel> RoleScreenViewModels
        {
            get
            {
                // Lazily filtered, so each enumeration mirrors the manager's current contents.
                return System.Linq.Enumerable.OfType<RoleScreenViewModel>(this.RoleScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for a view model of any other type.
            this.InitializeRoleScreen(((RoleScreenViewModel)(viewModel)));
        }

        public virtual RoleScreenViewModel CreateRoleScreen()
        {
            // Each call uses a new GUID string as the identifier.
            return ((RoleScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Builds a bare view model sharing this controller's EventAggregator.
            return new RoleScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeRoleScreen(RoleScreenViewModel viewModel)
        {
            // The actions are assigned before the view model joins the manager, so any Execute on
            // these commands reaches the handlers below.
            viewModel.InitRoleScreenCmd.Action = this.InitRoleScreenCmdHandler;
            viewModel.UsePropCmd.Action = this.UsePropCmdHandler;
            viewModel.StartOpenBoxCmd.Action = this.StartOpenBoxCmdHandler;
            viewModel.ColletBoxCmd.Action = this.ColletBoxCmdHandler;
            viewModel.PayForCollectBoxCmd.Action = this.PayForCollectBoxCmdHandler;
            viewModel.RefreshBox.Action = this.RefreshBoxHandler;
            viewModel.ShowUseHeartEffect.Action = this.ShowUseHeartEffectHandler;
            viewModel.ShowUseTowerEffect.Action = this.ShowUseTowerEffectHandler;
            this.RoleScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal from the manager follows the base teardown.
            this.RoleScreenViewModelManager.Remove(viewModel);
        }

        /// <summary>
        /// Empty hooks: the command handlers below call them, and subclasses supply the behaviour.
        /// </summary>
        public virtual void InitRoleScreenCmd(RoleScreenViewModel viewModel)
        {
        }

        public virtual void UsePropCmd(RoleScreenViewModel viewModel, int arg)
        {
        }

        public virtual void StartOpenBoxCmd(RoleScreenViewModel viewModel)
        {
        }

        public virtual void ColletBoxCmd(RoleScreenViewModel viewModel)
        {
        }

        public virtual void PayForCollectBoxCmd(RoleScreenViewModel viewModel)
        {
        }

        public virtual void RefreshBox(RoleScreenViewModel viewModel)
        {
        }

        public virtual void ShowUseHeartEffect(RoleScreenViewModel viewModel)
        {
        }

        public virtual void ShowUseTowerEffect(RoleScreenViewModel viewModel)
        {
        }

        public virtual void InitRoleScreenCmdHandler(InitRoleScreenCmdCommand command)
        {
            // The as cast gives null when the sender is not a RoleScreenViewModel, and the
            // override then receives null.
            this.InitRoleScreenCmd((command.Sender as RoleScreenViewModel));
        }

        public virtual void UsePropCmdHandler(UsePropCmdCommand command)
        {
            // Only this handler forwards a payload, the int Argument, which
            // RoleScreenController.UsePropCmd reads as 2 or 3 to pick a prop.
            this.UsePropCmd((command.Sender as RoleScreenViewModel), command.Argument);
        }

        public virtual void StartOpenBoxCmdHandler(StartOpenBoxCmdCommand command)
        {
            this.StartOpenBoxCmd((command.Sender as RoleScreenViewModel));
        }

        public virtual void ColletBoxCmdHandler(ColletBoxCmdCommand command)
        {
            this.ColletBoxCmd((command.Sender as RoleScreenViewModel));
        }

        public virtual void PayForCollectBoxCmdHandler(PayForCollectBoxCmdCommand command)
        {
            this.PayForCollectBoxCmd((command.Sender as RoleScreenViewModel));
        }

        public virtual void RefreshBoxHandler(RefreshBoxCommand command)
        {
            this.RefreshBox((command.Sender as RoleScreenViewModel));
        }

        public virtual void ShowUseHeartEffectHandler(ShowUseHeartEffectCommand command)
        {
            this.ShowUseHeartEffect((command.Sender as RoleScreenViewModel));
        }

        public virtual void ShowUseTowerEffectHandler(ShowUseTowerEffectCommand command)
        {
            this.ShowUseTowerEffect((command.Sender as RoleScreenViewModel));
        }
    }
}
