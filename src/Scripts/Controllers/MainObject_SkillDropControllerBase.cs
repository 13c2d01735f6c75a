/*
 * Keeps a registry of drop-skill view models for a controller built on MainObjectController, so
 * they also get its run-state updates. Initialize runs the main-object setup, then binds the two
 * skill commands to handlers and registers the instance in the injected manager. Disposal removes
 * the instance after the base teardown. Each handler forwards the command's sender to an empty
 * virtual method that subclasses override.
 */
using UnityEngine;
using System.Collections;
using uFrame.Kernel;
using uFrame.MVVM;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM.Services;
using System;

namespace RenleDor.AEX
{


    public class MainObject_SkillDropControllerBase : RenleDor.AEX.MainObjectController
    {
        
        private uFrame.MVVM.IViewModelManager _MainObject_SkillDropViewModelManager;
        
        public MainObject_SkillDropControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Resolved by the name "MainObject_SkillDrop". Initialization and disposal use it, so
		/// injection must happen first.
		/// </summary>
		[uFrame.IOC.Inject("MainObject_SkillDrop")]
        public uFrame.MVVM.IViewModelManager MainObject_SkillDropViewModelManager
        {
            get
            {
                return _MainObject_SkillDropViewModelManager;
            }
            set
            {
                _MainObject_SkillDropViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MainObject_SkillDropViewModel> MainObject_SkillDropViewModels
        {
            get
            {
                // Every enumeration reflects the current contents, and an unset manager makes
                // OfType throw ArgumentNullException.
                return MainObject_SkillDropViewModelManager.OfType<MainObject_SkillDropViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The downcast throws InvalidCastException if the view model is not a
            // MainObject_SkillDropViewModel.
            this.InitializeMainObject_SkillDrop(((MainObject_SkillDropViewModel)(viewModel)));
        }
        
        public virtual MainObject_SkillDropViewModel CreateMainObject_SkillDrop()
        {
            // A new 36-character GUID string per call keeps identifiers distinct.
            return ((MainObject_SkillDropViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MainObject_SkillDropViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMainObject_SkillDrop(MainObject_SkillDropViewModel viewModel)
        {
            // Assigning rather than adding means a repeat initialization replaces these actions
            // instead of running the handlers twice.
            viewModel.MainObject_SkillDrop_ToStandby.Action = MainObject_SkillDrop_ToStandbyHandler;
            viewModel.MainObject_SkillDrop_ToPrimarySpirit.Action = MainObject_SkillDrop_ToPrimarySpiritHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.MainObject_SkillDropViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MainObject_SkillDropViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// This has no behavior here, so the ToStandby command does nothing until a subclass
        /// overrides it.
        /// </summary>
        public virtual void MainObject_SkillDrop_ToStandby(MainObject_SkillDropViewModel viewModel)
        {
        }
        
        public virtual void MainObject_SkillDrop_ToPrimarySpirit(MainObject_SkillDropViewModel viewModel)
        {
        }
        
        public virtual void MainObject_SkillDrop_ToStandbyHandler(MainObject_SkillDrop_ToStandbyCommand command)
        {
            // A sender of another type becomes null through the as-cast and is passed on as null.
            this.MainObject_SkillDrop_ToStandby((command.Sender as MainObject_SkillDropViewModel));
        }
        
        public virtual void MainObject_SkillDrop_ToPrimarySpiritHandler(MainObject_SkillDrop_ToPrimarySpiritCommand command)
        {
            this.MainObject_SkillDrop_ToPrimarySpirit((command.Sender as MainObject_SkillDropViewModel));
        }
    }
}
