/*
 * Base controller for CompoundCItemViewModel instances, built on CompoundItemController:
 * Initialize lets the base chain run first, then casts the view model and adds it to the manager
 * injected under the name CompoundCItem; DisposingViewModel removes it after the base disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CompoundCItemControllerBase : CompoundItemController
    {
        private IViewModelManager _CompoundCItemViewModelManager;

        public CompoundCItemControllerBase()
        {
        }

        [uFrame.IOC.Inject("CompoundCItem")]
        public IViewModelManager CompoundCItemViewModelManager
        {
            get
            {
                return this._CompoundCItemViewModelManager;
            }
            set
            {
                this._CompoundCItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<CompoundCItemViewModel> CompoundCItemViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<CompoundCItemViewModel>(this.CompoundCItemViewModelManager);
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
            this.InitializeCompoundCItem(((CompoundCItemViewModel)(viewModel)));
        }

        public virtual CompoundCItemViewModel CreateCompoundCItem()
        {
            return ((CompoundCItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Builds a bare CompoundCItemViewModel on this controller's EventAggregator without
            // adding it to the manager; only Initialize adds it.
            return new CompoundCItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeCompoundCItem(CompoundCItemViewModel viewModel)
        {
            // The manager is null until injection under CompoundCItem; an Add before that throws
            // NullReferenceException.
            this.CompoundCItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.CompoundCItemViewModelManager.Remove(viewModel);
        }
    }
}
