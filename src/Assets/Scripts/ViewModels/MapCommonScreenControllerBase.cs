/*
 * Binds the single CloseMapScreen command to a handler and keeps each live
 * MapCommonScreenViewModel in an injected manager. The handler casts the command's Sender back to
 * the view model and calls CloseMapScreen, an empty virtual method for subclasses to fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class MapCommonScreenControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _MapCommonScreenViewModelManager;

        public MapCommonScreenControllerBase()
        {
        }

        /// <summary>
        /// The container injects the manager registered as MapCommonScreen; both Initialize and
        /// DisposingViewModel depend on it.
        /// </summary>
        [uFrame.IOC.Inject("MapCommonScreen")]
        public IViewModelManager MapCommonScreenViewModelManager
        {
            get
            {
                return this._MapCommonScreenViewModelManager;
            }
            set
            {
                this._MapCommonScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<MapCommonScreenViewModel> MapCommonScreenViewModels
        {
            get
            {
                // Evaluated lazily; only the MapCommonScreenViewModel entries of the manager are
                // yielded.
                return System.Linq.Enumerable.OfType<MapCommonScreenViewModel>(this.MapCommonScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Throws InvalidCastException if given a view model that is not a
            // MapCommonScreenViewModel.
            this.InitializeMapCommonScreen(((MapCommonScreenViewModel)(viewModel)));
        }

        public virtual MapCommonScreenViewModel CreateMapCommonScreen()
        {
            return ((MapCommonScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MapCommonScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeMapCommonScreen(MapCommonScreenViewModel viewModel)
        {
            viewModel.CloseMapScreen.Action = this.CloseMapScreenHandler;
            // Registered after the close command is bound.
            this.MapCommonScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MapCommonScreenViewModelManager.Remove(viewModel);
        }

        public virtual void CloseMapScreen(MapCommonScreenViewModel viewModel)
        {
        }

        public virtual void CloseMapScreenHandler(CloseMapScreenCommand command)
        {
            // A Sender of another type arrives as null through the as cast.
            this.CloseMapScreen((command.Sender as MapCommonScreenViewModel));
        }
    }
}
