/*
 * A uFrame controller that keeps each SkinScreenViewModel it initializes in an injected manager.
 * Initialize casts the incoming view model and passes it to InitializeSkinScreen, which adds it to
 * the manager, and DisposingViewModel removes it again, so the manager holds the instances between
 * those two calls. CreateSkinScreen asks the base Create for a view model under a new GUID
 * identifier and casts the result. CreateEmpty builds the concrete view model with the
 * controller's event aggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class SkinScreenControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _SkinScreenViewModelManager;

        public SkinScreenControllerBase()
        {
        }

        [uFrame.IOC.Inject("SkinScreen")]
        public IViewModelManager SkinScreenViewModelManager
        {
            get
            {
                return this._SkinScreenViewModelManager;
            }
            set
            {
                this._SkinScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<SkinScreenViewModel> SkinScreenViewModels
        {
            get
            {
                // OfType filters the manager's contents, so an entry of another type is skipped
                // instead of failing a cast.
                return System.Linq.Enumerable.OfType<SkinScreenViewModel>(this.SkinScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeSkinScreen(((SkinScreenViewModel)(viewModel)));
        }

        public virtual SkinScreenViewModel CreateSkinScreen()
        {
            return ((SkinScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new SkinScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeSkinScreen(SkinScreenViewModel viewModel)
        {
            this.SkinScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.SkinScreenViewModelManager.Remove(viewModel);
        }
    }
}
