/*
 * Keeps the set of request screen view models for this controller. The manager injected as
 * RequestScreen receives each view model in Initialize, after the MenuCommonScreenController
 * setup, and loses it in DisposingViewModel after the base teardown. RequestScreenViewModels reads
 * that set, and CreateEmpty decides that new instances are RequestScreenViewModel objects sharing
 * this controller's EventAggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class RequestScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _RequestScreenViewModelManager;

        public RequestScreenControllerBase()
        {
        }

        /// <summary>
        /// Resolved by name from the uFrame container. Initialize and DisposingViewModel both
        /// dereference it.
        /// </summary>
        [uFrame.IOC.Inject("RequestScreen")]
        public IViewModelManager RequestScreenViewModelManager
        {
            get
            {
                return this._RequestScreenViewModelManager;
            }
            set
            {
                this._RequestScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<RequestScreenViewModel> RequestScreenViewModels
        {
            get
            {
                // Evaluated lazily on each enumeration, so it shows the current contents and skips
                // other view model types.
                return System.Linq.Enumerable.OfType<RequestScreenViewModel>(this.RequestScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The explicit cast throws InvalidCastException for any view model that is not a
            // RequestScreenViewModel.
            this.InitializeRequestScreen(((RequestScreenViewModel)(viewModel)));
        }

        public virtual RequestScreenViewModel CreateRequestScreen()
        {
            // Each call asks Create for a view model under a new GUID string.
            return ((RequestScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new RequestScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeRequestScreen(RequestScreenViewModel viewModel)
        {
            this.RequestScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.RequestScreenViewModelManager.Remove(viewModel);
        }
    }
}
