/*
 * Keeps the nickname panel view models of one controller: each initialized one gets its
 * OKButtonClicked command routed to OKButtonClickedHandler and joins the injected manager, and it
 * leaves the manager when disposed. The handler takes the command's sender as the panel view model
 * and passes it to the virtual OKButtonClicked, which is empty here and overridden by the
 * subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TIINicknamePanelControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _TIINicknamePanelViewModelManager;

        public TIINicknamePanelControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name TIINicknamePanel; Initialize and DisposingViewModel both use it,
        /// so it has to be set before either runs.
        /// </summary>
        [uFrame.IOC.Inject("TIINicknamePanel")]
        public IViewModelManager TIINicknamePanelViewModelManager
        {
            get
            {
                return this._TIINicknamePanelViewModelManager;
            }
            set
            {
                this._TIINicknamePanelViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<TIINicknamePanelViewModel> TIINicknamePanelViewModels
        {
            get
            {
                // OfType skips entries of other types, read lazily on each enumeration.
                return System.Linq.Enumerable.OfType<TIINicknamePanelViewModel>(this.TIINicknamePanelViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any other view model type, after
            // base.Initialize has already run.
            this.InitializeTIINicknamePanel(((TIINicknamePanelViewModel)(viewModel)));
        }

        public virtual TIINicknamePanelViewModel CreateTIINicknamePanel()
        {
            return ((TIINicknamePanelViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new TIINicknamePanelViewModel(this.EventAggregator);
        }

        public virtual void InitializeTIINicknamePanel(TIINicknamePanelViewModel viewModel)
        {
            viewModel.OKButtonClicked.Action = this.OKButtonClickedHandler;
            this.TIINicknamePanelViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.TIINicknamePanelViewModelManager.Remove(viewModel);
        }

        public virtual void OKButtonClicked(TIINicknamePanelViewModel viewModel)
        {
        }

        public virtual void OKButtonClickedHandler(OKButtonClickedCommand command)
        {
            // The as cast gives null when the sender is not a panel view model, and that null is
            // passed on to OKButtonClicked.
            this.OKButtonClicked((command.Sender as TIINicknamePanelViewModel));
        }
    }
}
