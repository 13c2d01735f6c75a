/*
 * Controls the menu root view models. It creates each with a fresh GUID identifier, adds it to the
 * injected "MenuRoot" manager when it is initialized, and removes it on disposal. Unlike the
 * screen and box controllers, InitializeMenuRoot wires no command Actions and only registers the
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class MenuRootControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _MenuRootViewModelManager;

        public MenuRootControllerBase()
        {
        }

        [uFrame.IOC.Inject("MenuRoot")]
        public IViewModelManager MenuRootViewModelManager
        {
            get
            {
                return this._MenuRootViewModelManager;
            }
            set
            {
                this._MenuRootViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<MenuRootViewModel> MenuRootViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<MenuRootViewModel>(this.MenuRootViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // This cast throws InvalidCastException for any view model that is not a
            // MenuRootViewModel.
            this.InitializeMenuRoot(((MenuRootViewModel)(viewModel)));
        }

        public virtual MenuRootViewModel CreateMenuRoot()
        {
            return ((MenuRootViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MenuRootViewModel(this.EventAggregator);
        }

        public virtual void InitializeMenuRoot(MenuRootViewModel viewModel)
        {
            this.MenuRootViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            // The model is removed only after the base disposal, which keeps MenuRootViewModels
            // free of disposed roots.
            base.DisposingViewModel(viewModel);
            this.MenuRootViewModelManager.Remove(viewModel);
        }
    }
}
