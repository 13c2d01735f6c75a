/*
 * Base controller for CompoundBItemViewModel instances, built on CompoundItemController:
 * Initialize lets the base chain run first, then casts the view model and adds it to the manager
 * injected under the name CompoundBItem; DisposingViewModel removes it after the base disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CompoundBItemControllerBase : CompoundItemController
    {
        private IViewModelManager _CompoundBItemViewModelManager;

        public CompoundBItemControllerBase()
        {
        }

        [uFrame.IOC.Inject("CompoundBItem")]
        public IViewModelManager CompoundBItemViewModelManager
        {
            get
            {
                return this._CompoundBItemViewModelManager;
            }
            set
            {
                this._CompoundBItemViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<CompoundBItemViewModel> CompoundBItemViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<CompoundBItemViewModel>(this.CompoundBItemViewModelManager);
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
            this.InitializeCompoundBItem(((CompoundBItemViewModel)(viewModel)));
        }

        public virtual CompoundBItemViewModel CreateCompoundBItem()
        {
            return ((CompoundBItemViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Builds a bare CompoundBItemViewModel on this controller's EventAggregator without
            // adding it to the manager; only Initialize adds it.
            return new CompoundBItemViewModel(this.EventAggregator);
        }

        public virtual void InitializeCompoundBItem(CompoundBItemViewModel viewModel)
        {
            // The manager is null until injection under CompoundBItem; an Add before that throws
            // NullReferenceException.
            this.CompoundBItemViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.CompoundBItemViewModelManager.Remove(viewModel);
        }
    }
}
