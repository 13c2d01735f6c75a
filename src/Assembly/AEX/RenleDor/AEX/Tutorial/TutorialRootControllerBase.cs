/*
 * Controls TutorialRootViewModel instances. Initialize hands each new view model to
 * InitializeTutorialRoot, which points its ResetStage and FinishTutorial signals at the handlers
 * here and adds it to the injected manager. Each handler casts the command's Sender back to the
 * view model and calls the matching virtual method, which is empty here. DisposingViewModel
 * removes the view model from the same manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TutorialRootControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _TutorialRootViewModelManager;

        public TutorialRootControllerBase()
        {
        }

        [uFrame.IOC.Inject("TutorialRoot")]
        public IViewModelManager TutorialRootViewModelManager
        {
            get
            {
                return this._TutorialRootViewModelManager;
            }
            set
            {
                this._TutorialRootViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<TutorialRootViewModel> TutorialRootViewModels
        {
            get
            {
                // OfType is lazy. It filters the manager's entries on each enumeration and skips
                // anything that isn't a TutorialRootViewModel.
                return System.Linq.Enumerable.OfType<TutorialRootViewModel>(this.TutorialRootViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeTutorialRoot(((TutorialRootViewModel)(viewModel)));
        }

        public virtual TutorialRootViewModel CreateTutorialRoot()
        {
            // Create gets a new GUID string as its identifier, so two calls never ask for the same
            // id.
            return ((TutorialRootViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new TutorialRootViewModel(this.EventAggregator);
        }

        public virtual void InitializeTutorialRoot(TutorialRootViewModel viewModel)
        {
            // These assignments are what route the view model's command signals to this
            // controller's handlers.
            viewModel.ResetStage.Action = this.ResetStageHandler;
            viewModel.FinishTutorial.Action = this.FinishTutorialHandler;
            this.TutorialRootViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.TutorialRootViewModelManager.Remove(viewModel);
        }

        public virtual void ResetStage(TutorialRootViewModel viewModel)
        {
        }

        public virtual void FinishTutorial(TutorialRootViewModel viewModel)
        {
        }

        public virtual void ResetStageHandler(ResetStageCommand command)
        {
            // If Sender is null or of another type, the as cast yields null, and that null is
            // passed on to ResetStage.
            this.ResetStage((command.Sender as TutorialRootViewModel));
        }

        public virtual void FinishTutorialHandler(FinishTutorialCommand command)
        {
            this.FinishTutorial((command.Sender as TutorialRootViewModel));
        }
    }
}
