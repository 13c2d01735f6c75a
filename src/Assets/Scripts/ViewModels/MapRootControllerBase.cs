/*
 * Tracks MapRoot view models without binding any commands. Initialize adds each one to the manager
 * injected under the name MapRoot. DisposingViewModel removes it after the base disposal, and
 * MapRootViewModels filters that manager down to the MapRootViewModel instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class MapRootControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _MapRootViewModelManager;

        public MapRootControllerBase()
        {
        }

        [uFrame.IOC.Inject("MapRoot")]
        public IViewModelManager MapRootViewModelManager
        {
            get
            {
                return this._MapRootViewModelManager;
            }
            set
            {
                this._MapRootViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<MapRootViewModel> MapRootViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<MapRootViewModel>(this.MapRootViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any other view model type.
            this.InitializeMapRoot(((MapRootViewModel)(viewModel)));
        }

        public virtual MapRootViewModel CreateMapRoot()
        {
            // A fresh GUID string per call is the new view model's identifier; the result is cast
            // to MapRootViewModel.
            return ((MapRootViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Builds a bare view model with this controller's EventAggregator; it is not added to
            // the manager here.
            return new MapRootViewModel(this.EventAggregator);
        }

        public virtual void InitializeMapRoot(MapRootViewModel viewModel)
        {
            // Only registration happens here; MapRoot has no commands to bind.
            this.MapRootViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MapRootViewModelManager.Remove(viewModel);
        }
    }
}
