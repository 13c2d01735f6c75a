/*
 * Keeps track of TipScreen view models in an injected manager and creates new ones, each
 * identified by a fresh GUID. Initialize first runs the base setup and then adds the view model to
 * the manager. DisposingViewModel removes it again, so TipScreenViewModels lists only the tip
 * screens that were initialized and not yet disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TipScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _TipScreenViewModelManager;

        public TipScreenControllerBase()
        {
        }

        /// <summary>
        /// The IOC container fills this under the "TipScreen" name. It must be set before
        /// Initialize, InitializeTipScreen or DisposingViewModel run, because all three dereference
        /// it.
        /// </summary>
        [uFrame.IOC.Inject("TipScreen")]
        public IViewModelManager TipScreenViewModelManager
        {
            get
            {
                return this._TipScreenViewModelManager;
            }
            set
            {
                this._TipScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<TipScreenViewModel> TipScreenViewModels
        {
            get
            {
                // OfType is lazy: each enumeration reads the manager's contents at that moment and
                // skips entries that are not TipScreenViewModel.
                return System.Linq.Enumerable.OfType<TipScreenViewModel>(this.TipScreenViewModelManager);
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
            this.InitializeTipScreen(((TipScreenViewModel)(viewModel)));
        }

        public virtual TipScreenViewModel CreateTipScreen()
        {
            // Create gets a new GUID string as its identifier, so no two calls share one. The cast
            // relies on Create building its object through CreateEmpty.
            return ((TipScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new TipScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeTipScreen(TipScreenViewModel viewModel)
        {
            this.TipScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.TipScreenViewModelManager.Remove(viewModel);
        }
    }
}
