/*
 * Routes four LevelEntry view model commands (select level, init, update and play effect) to empty
 * virtual methods that subclasses override, and keeps each live view model in an injected manager.
 * Only SelectLevel carries data: its handler passes the command's StageInfo Argument along with
 * the sender. Each handler recovers the view model from the command's Sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class LevelEntryControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _LevelEntryViewModelManager;

        public LevelEntryControllerBase()
        {
        }

        /// <summary>
        /// Injected under the name LevelEntry; it must be present before Initialize adds view
        /// models or DisposingViewModel removes them.
        /// </summary>
        [uFrame.IOC.Inject("LevelEntry")]
        public IViewModelManager LevelEntryViewModelManager
        {
            get
            {
                return this._LevelEntryViewModelManager;
            }
            set
            {
                this._LevelEntryViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<LevelEntryViewModel> LevelEntryViewModels
        {
            get
            {
                // Re-filters the manager on each enumeration, keeping only LevelEntryViewModel
                // instances.
                return System.Linq.Enumerable.OfType<LevelEntryViewModel>(this.LevelEntryViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeLevelEntry(((LevelEntryViewModel)(viewModel)));
        }

        public virtual LevelEntryViewModel CreateLevelEntry()
        {
            // Each call passes a fresh GUID string as the identifier, so no two created entries
            // share one; the cast throws if Create returns another view model type.
            return ((LevelEntryViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new LevelEntryViewModel(this.EventAggregator);
        }

        public virtual void InitializeLevelEntry(LevelEntryViewModel viewModel)
        {
            viewModel.SelectLevel.Action = this.SelectLevelHandler;
            viewModel.IniitLevelEntry.Action = this.IniitLevelEntryHandler;
            viewModel.UpdateLevelEntry.Action = this.UpdateLevelEntryHandler;
            viewModel.PlayEffect.Action = this.PlayEffectHandler;
            // Registration comes after the four actions are bound.
            this.LevelEntryViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base disposal runs before the view model leaves the manager.
            this.LevelEntryViewModelManager.Remove(viewModel);
        }

        public virtual void SelectLevel(LevelEntryViewModel viewModel, StageInfo arg)
        {
        }

        public virtual void IniitLevelEntry(LevelEntryViewModel viewModel)
        {
        }

        public virtual void UpdateLevelEntry(LevelEntryViewModel viewModel)
        {
        }

        public virtual void PlayEffect(LevelEntryViewModel viewModel)
        {
        }

        public virtual void SelectLevelHandler(SelectLevelCommand command)
        {
            // Argument is passed on unchanged. A Sender that is not a LevelEntryViewModel reaches
            // SelectLevel as null.
            this.SelectLevel((command.Sender as LevelEntryViewModel), command.Argument);
        }

        public virtual void IniitLevelEntryHandler(IniitLevelEntryCommand command)
        {
            this.IniitLevelEntry((command.Sender as LevelEntryViewModel));
        }

        public virtual void UpdateLevelEntryHandler(UpdateLevelEntryCommand command)
        {
            this.UpdateLevelEntry((command.Sender as LevelEntryViewModel));
        }

        public virtual void PlayEffectHandler(PlayEffectCommand command)
        {
            this.PlayEffect((command.Sender as LevelEntryViewModel));
        }
    }
}
