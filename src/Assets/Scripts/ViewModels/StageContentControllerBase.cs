/*
 * Routes the StageContent view model's two commands, LoadStageLevels and UpdateAllEntrys, to empty
 * virtual methods a subclass overrides. It tracks live view models in the manager injected under
 * the name StageContent. Each handler recovers the view model from the command's Sender with an as
 * cast before calling its method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class StageContentControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _StageContentViewModelManager;

        public StageContentControllerBase()
        {
        }

        /// <summary>
        /// Must be injected before Initialize or DisposingViewModel runs, since both use it without
        /// a null check.
        /// </summary>
        [uFrame.IOC.Inject("StageContent")]
        public IViewModelManager StageContentViewModelManager
        {
            get
            {
                return this._StageContentViewModelManager;
            }
            set
            {
                this._StageContentViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<StageContentViewModel> StageContentViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<StageContentViewModel>(this.StageContentViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Base initialization runs first; the cast then throws InvalidCastException if the
            // view model is of another type.
            this.InitializeStageContent(((StageContentViewModel)(viewModel)));
        }

        public virtual StageContentViewModel CreateStageContent()
        {
            // Each created view model gets a new GUID string as its identifier.
            return ((StageContentViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new StageContentViewModel(this.EventAggregator);
        }

        public virtual void InitializeStageContent(StageContentViewModel viewModel)
        {
            viewModel.LoadStageLevels.Action = this.LoadStageLevelsHandler;
            viewModel.UpdateAllEntrys.Action = this.UpdateAllEntrysHandler;
            // Added only after both commands are bound, so every listed view model already routes
            // them.
            this.StageContentViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal follows the base disposal.
            this.StageContentViewModelManager.Remove(viewModel);
        }

        public virtual void LoadStageLevels(StageContentViewModel viewModel)
        {
        }

        public virtual void UpdateAllEntrys(StageContentViewModel viewModel)
        {
        }

        public virtual void LoadStageLevelsHandler(LoadStageLevelsCommand command)
        {
            // If Sender is not a StageContentViewModel, LoadStageLevels receives null.
            this.LoadStageLevels((command.Sender as StageContentViewModel));
        }

        public virtual void UpdateAllEntrysHandler(UpdateAllEntrysCommand command)
        {
            this.UpdateAllEntrys((command.Sender as StageContentViewModel));
        }
    }
}
