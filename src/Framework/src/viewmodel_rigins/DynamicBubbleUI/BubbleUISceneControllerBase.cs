/*
 * Base controller for BubbleUIScene view models. Initialization wires the close, open and
 * change-icon-list commands to handlers and adds the view model to an injected manager; disposal
 * removes it. Each handler casts the command's sender to BubbleUISceneViewModel and calls a
 * virtual method that does nothing here, so the behaviour lives in overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class BubbleUISceneControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _BubbleUISceneViewModelManager;

        public BubbleUISceneControllerBase()
        {
        }

        /// <summary>
        /// The container injects this manager under "BubbleUIScene". Initialize and
        /// DisposingViewModel both require it to be set.
        /// </summary>
        [uFrame.IOC.Inject("BubbleUIScene")]
        public IViewModelManager BubbleUISceneViewModelManager
        {
            get
            {
                return this._BubbleUISceneViewModelManager;
            }
            set
            {
                this._BubbleUISceneViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<BubbleUISceneViewModel> BubbleUISceneViewModels
        {
            get
            {
                // Lazily filters the manager's current entries down to BubbleUISceneViewModel
                // instances on each enumeration.
                return System.Linq.Enumerable.OfType<BubbleUISceneViewModel>(this.BubbleUISceneViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if the view model is not a BubbleUISceneViewModel.
            this.InitializeBubbleUIScene(((BubbleUISceneViewModel)(viewModel)));
        }

        public virtual BubbleUISceneViewModel CreateBubbleUIScene()
        {
            // The identifier is a new GUID string on every call.
            return ((BubbleUISceneViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new BubbleUISceneViewModel(this.EventAggregator);
        }

        public virtual void InitializeBubbleUIScene(BubbleUISceneViewModel viewModel)
        {
            // Each Action assignment replaces the command's previous handler.
            viewModel.CloseBubbleCmd.Action = this.CloseBubbleCmdHandler;
            viewModel.OpenBubbleCmd.Action = this.OpenBubbleCmdHandler;
            viewModel.ChangeIconListCmd.Action = this.ChangeIconListCmdHandler;
            this.BubbleUISceneViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows the base disposal, so the bubble drops out of
            // BubbleUISceneViewModels.
            this.BubbleUISceneViewModelManager.Remove(viewModel);
        }

        public virtual void CloseBubbleCmd(BubbleUISceneViewModel viewModel)
        {
        }

        public virtual void OpenBubbleCmd(BubbleUISceneViewModel viewModel)
        {
        }

        public virtual void ChangeIconListCmd(BubbleUISceneViewModel viewModel)
        {
        }

        public virtual void CloseBubbleCmdHandler(CloseBubbleCmdCommand command)
        {
            // The as cast gives null for a sender of another type, and the virtual method receives
            // that null.
            this.CloseBubbleCmd((command.Sender as BubbleUISceneViewModel));
        }

        public virtual void OpenBubbleCmdHandler(OpenBubbleCmdCommand command)
        {
            this.OpenBubbleCmd((command.Sender as BubbleUISceneViewModel));
        }

        public virtual void ChangeIconListCmdHandler(ChangeIconListCmdCommand command)
        {
            this.ChangeIconListCmd((command.Sender as BubbleUISceneViewModel));
        }
    }
}
