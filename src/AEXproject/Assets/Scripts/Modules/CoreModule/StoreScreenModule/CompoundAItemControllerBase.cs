/*
 * Base controller for CompoundAItemViewModel instances, built on CompoundItemController:
 * Initialize lets the base chain run first, then casts the view model and adds it to the manager
 * injected under the name CompoundAItem; DisposingViewModel removes it after the base disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CompoundAItemControllerBase : CompoundItemController
    {
        private IViewModelManager _CompoundAItemViewModelManager;

        public CompoundAItemControllerBase()
        {
        }

        [uFrame.IOC.Inject("CompoundAItem")]
        public IViewModelManager CompoundAItemViewModelManager
        {
            get
            {
                return this._CompoundAItemViewModelManager;
            }
            set
            {
                this._CompoundAItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<CompoundAItemViewModel> CompoundAItemViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<CompoundAItemViewModel>(this.CompoundAItemViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Runs after base.Initialize, so whatever the base wires is already in place; a view
            // model of another type throws InvalidCastException here.
            this.InitializeCompoundAItem(((CompoundAItemViewModel)(viewModel)));
        }

        public virtual CompoundAItemViewModel CreateCompoundAItem()
        {
            return ((CompoundAItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Builds a bare CompoundAItemViewModel on this controller's EventAggregator without
            // adding it to the manager; only Initialize adds it.
            return new CompoundAItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeCompoundAItem(CompoundAItemViewModel viewModel)
        {
            // The manager is null until injection under CompoundAItem; an Add before that throws
            // NullReferenceException.
            this.CompoundAItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.CompoundAItemViewModelManager.Remove(viewModel);
        }
    }
}
