/*
 * Base controller for stage skin items. It creates them with fresh GUID identifiers, binds their
 * update and show-effect commands to handlers, and keeps the injected StageSkinItem manager in
 * step with their creation and disposal. A handler casts the command sender back to
 * StageSkinItemViewModel and calls a virtual hook, which is empty here and overridden by
 * StageSkinItemController.
 */
namespace RenleDor.AEX
{
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using System;
    using UnityEngine.Events;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.IOC;
    using UniRx;

    public class StageSkinItemControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _StageSkinItemViewModelManager;

        private MapRootViewModel _MapRoot;

        public StageSkinItemControllerBase()
        {
        }

        /// <summary>
        /// The container resolves this under the name StageSkinItem. It must be injected before any
        /// item is initialized or disposed.
        /// </summary>
        [uFrame.IOC.InjectAttribute("StageSkinItem")]
        public IViewModelManager StageSkinItemViewModelManager
        {
            get
            {
                return this._StageSkinItemViewModelManager;
            }
            set
            {
                this._StageSkinItemViewModelManager = value;
            }
        }

        [uFrame.IOC.InjectAttribute("MapRoot")]
        public MapRootViewModel MapRoot
        {
            get
            {
                return this._MapRoot;
            }
            set
            {
                this._MapRoot = value;
            }
        }

        /// <summary>
        /// The manager is filtered on each enumeration, so the result follows later additions and
        /// removals.
        /// </summary>
        public System.Collections.Generic.IEnumerable<StageSkinItemViewModel> StageSkinItemViewModels
        {
            get
            {
                return this.StageSkinItemViewModelManager.OfType<StageSkinItemViewModel>();
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The hard cast throws InvalidCastException for any other view model type.
            this.InitializeStageSkinItem(((StageSkinItemViewModel)(viewModel)));
        }

        public virtual StageSkinItemViewModel CreateStageSkinItem()
        {
            return ((StageSkinItemViewModel)(Create(System.Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty()
        {
            return new StageSkinItemViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Overrides must call this base method, or the commands stay unbound and the item is
        /// missing from the manager.
        /// </summary>
        public virtual void InitializeStageSkinItem(StageSkinItemViewModel viewModel)
        {
            viewModel.UpdateStageSkinItem.Action = this.UpdateStageSkinItemHandler;
            viewModel.ShowGetStageSkinEffect.Action = this.ShowGetStageSkinEffectHandler;
            this.StageSkinItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing the item here keeps StageSkinItemViewModels from listing disposed items.
            this.StageSkinItemViewModelManager.Remove(viewModel);
        }

        public virtual void UpdateStageSkinItem(StageSkinItemViewModel viewModel)
        {
        }

        public virtual void ShowGetStageSkinEffect(StageSkinItemViewModel viewModel)
        {
        }

        public virtual void UpdateStageSkinItemHandler(UpdateStageSkinItemCommand command)
        {
            // A sender of another type becomes null and is passed to the hook as it is.
            this.UpdateStageSkinItem((command.Sender as StageSkinItemViewModel));
        }

        public virtual void ShowGetStageSkinEffectHandler(ShowGetStageSkinEffectCommand command)
        {
            this.ShowGetStageSkinEffect((command.Sender as StageSkinItemViewModel));
        }
    }
}
