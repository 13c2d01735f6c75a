/*
 * Defines the level manager's command payload types and a controller base that links each command
 * signal on a LevelManagerViewModel to a handler. When uFrame initializes a view model, Initialize
 * casts it and calls InitializeLevelManager. That method points each signal's Action at a Handler
 * method and registers the model with the injected manager; DisposingViewModel removes it again.
 * Each Handler passes command.Sender, cast with 'as', to an overridable method whose base body is
 * empty, so a subclass supplies the behavior by overriding those methods. The two commands that
 * carry data also pass the command itself on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using uFrame.IOC;
using System;
using System.Collections.Generic;



namespace RenleDor.AEX {
    public class FinishCurrentLevelCommand : uFrame.MVVM.ViewModelCommand {
    }

    public class LoadCurrentLevelCommand : uFrame.MVVM.ViewModelCommand {
    }

    public class LoadNextLevelCommand : uFrame.MVVM.ViewModelCommand {
    }

    public class ClearLevelContainerCommand : uFrame.MVVM.ViewModelCommand {
    }

    /// <summary>
    /// Carries a stage id and a pre-tutorial flag to LoadCurrentLevelForReplay, which receives the
    /// whole command as its arg parameter.
    /// </summary>
    public class LoadCurrentLevelForReplayCommand : uFrame.MVVM.ViewModelCommand {
        private string _StageId;
        private bool _IsPreTutorial;
        public string StageId
        {
            get
            {
                return this._StageId;
            }
            set
            {
                this._StageId = value;
            }
        }
        public bool IsPreTutorial
        {
            get
            {
                return this._IsPreTutorial;
            }
            set
            {
                this._IsPreTutorial = value;
            }
        }
    }

    /// <summary>
    /// Carries a level id and a number to GenBlackHoleLevel through its arg parameter; this base
    /// does nothing with either value.
    /// </summary>
    public class GenBlackHoleLevelCommand : uFrame.MVVM.ViewModelCommand {
        private string _level_id;
        private int _ori_level_num;
        public string level_id
        {
            get
            {
                return this._level_id;
            }
            set
            {
                this._level_id = value;
            }
        }
        public int ori_level_num
        {
            get
            {
                return this._ori_level_num;
            }
            set
            {
                this._ori_level_num = value;
            }
        }
    }

    /// <summary>
    /// This class is for reference only. It is an automatic generated code from
    /// uFrame 2.8.2.0. Use this class with extreme caution.
    /// </summary>
    public class LevelManagerControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.IViewModelManager _LevelManagerViewModelManager;
        private LevelManagerViewModel _LevelManagerRoot;
        /// <summary>
        /// Filled by the IOC container under the name "LevelManager". InitializeLevelManager,
        /// DisposingViewModel and LevelManagerViewModels all dereference it, so it must be injected
        /// before any view model is initialized.
        /// </summary>
        [uFrame.IOC.InjectAttribute("LevelManager")]
        public uFrame.MVVM.IViewModelManager LevelManagerViewModelManager
        {
            get
            {
                return _LevelManagerViewModelManager;
            }
            set
            {
                _LevelManagerViewModelManager = value;
            }
        }
        /// <summary>
        /// Injected under the name "LevelManagerRoot"; no method in this base reads it.
        /// </summary>
        [uFrame.IOC.InjectAttribute("LevelManagerRoot")]
        public LevelManagerViewModel LevelManagerRoot
        {
            get
            {
                return _LevelManagerRoot;
            }
            set
            {
                _LevelManagerRoot = value;
            }
        }
        /// <summary>
        /// A lazy LINQ filter over the manager, so it reflects additions and removals made after
        /// the sequence was obtained.
        /// </summary>
        public System.Collections.Generic.IEnumerable<LevelManagerViewModel> LevelManagerViewModels
        {
            get
            {
                return this.LevelManagerViewModelManager.OfType<LevelManagerViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        /// <summary>
        /// The cast throws InvalidCastException if a view model of another type is passed in.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeLevelManager(((LevelManagerViewModel)(viewModel)));
        }
        /// <summary>
        /// Creates the model through the base controller with a fresh GUID string as its
        /// identifier, so each call yields a distinct id.
        /// </summary>
        public virtual LevelManagerViewModel CreateLevelManager()
        {
            return ((LevelManagerViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        /// <summary>
        /// Builds an unbound instance that shares the controller's EventAggregator.
        /// </summary>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new LevelManagerViewModel(EventAggregator);
        }
        /// <summary>
        /// Every assignment dereferences a signal property, so the signals must already exist. The
        /// Add at the end is what makes the model visible through LevelManagerViewModels.
        /// </summary>
        public virtual void InitializeLevelManager(LevelManagerViewModel viewModel)
        {
            viewModel.FinishCurrentLevel.Action = FinishCurrentLevelHandler;
            viewModel.LoadCurrentLevel.Action = LoadCurrentLevelHandler;
            viewModel.LoadNextLevel.Action = LoadNextLevelHandler;
            viewModel.LoadCurrentLevelForReplay.Action = LoadCurrentLevelForReplayHandler;
            viewModel.ClearLevelContainer.Action = ClearLevelContainerHandler;
            viewModel.GenBlackHoleLevel.Action = GenBlackHoleLevelHandler;
            this.LevelManagerViewModelManager.Add(viewModel);
        }
        /// <summary>
        /// Base disposal runs first, then the model leaves the manager, so LevelManagerViewModels
        /// no longer yields it.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.LevelManagerViewModelManager.Remove(viewModel);
        }
        public virtual void FinishCurrentLevel(LevelManagerViewModel viewModel)
        {
        }
        public virtual void LoadCurrentLevel(LevelManagerViewModel viewModel)
        {
        }
        public virtual void LoadNextLevel(LevelManagerViewModel viewModel)
        {
        }
        public virtual void ClearLevelContainer(LevelManagerViewModel viewModel)
        {
        }
        /// <summary>
        /// If Sender is null or is not a LevelManagerViewModel, the 'as' cast yields null and the
        /// override receives null; the same holds for every handler below.
        /// </summary>
        public virtual void FinishCurrentLevelHandler(FinishCurrentLevelCommand command)
        {
            this.FinishCurrentLevel(command.Sender as LevelManagerViewModel);
        }
        public virtual void LoadCurrentLevelHandler(LoadCurrentLevelCommand command)
        {
            this.LoadCurrentLevel(command.Sender as LevelManagerViewModel);
        }
        public virtual void LoadNextLevelHandler(LoadNextLevelCommand command)
        {
            this.LoadNextLevel(command.Sender as LevelManagerViewModel);
        }
        /// <summary>
        /// Passes the command along as well, so the override can read StageId and IsPreTutorial.
        /// </summary>
        public virtual void LoadCurrentLevelForReplayHandler(LoadCurrentLevelForReplayCommand command)
        {
            this.LoadCurrentLevelForReplay(command.Sender as LevelManagerViewModel, command);
        }
        public virtual void ClearLevelContainerHandler(ClearLevelContainerCommand command)
        {
            this.ClearLevelContainer(command.Sender as LevelManagerViewModel);
        }
        public virtual void GenBlackHoleLevelHandler(GenBlackHoleLevelCommand command)
        {
            this.GenBlackHoleLevel(command.Sender as LevelManagerViewModel, command);
        }
        public virtual void LoadCurrentLevelForReplay(LevelManagerViewModel viewModel, LoadCurrentLevelForReplayCommand arg)
        {
        }
        public virtual void GenBlackHoleLevel(LevelManagerViewModel viewModel, GenBlackHoleLevelCommand arg)
        {
        }
    }
}
