/*
 * Keeps a registry of jump-skill view models for a controller built on MainObjectController, so
 * these instances share its run-state updates. Initialize lets the main-object chain set up the
 * instance and then adds it to the manager injected under "MainObject_SkillJump".
 * DisposingViewModel runs the base teardown before removing it. CreateMainObject_SkillJump keys
 * each new instance with a fresh GUID string.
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


    public class MainObject_SkillJumpControllerBase : RenleDor.AEX.MainObjectController
    {
        
        private uFrame.MVVM.IViewModelManager _MainObject_SkillJumpViewModelManager;
        
        public MainObject_SkillJumpControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Both initialization and disposal call into this, so the container must set it first.
		/// </summary>
		[uFrame.IOC.Inject("MainObject_SkillJump")]
        public uFrame.MVVM.IViewModelManager MainObject_SkillJumpViewModelManager
        {
            get
            {
                return _MainObject_SkillJumpViewModelManager;
            }
            set
            {
                _MainObject_SkillJumpViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MainObject_SkillJumpViewModel> MainObject_SkillJumpViewModels
        {
            get
            {
                // This is recomputed lazily on each enumeration, and an unset manager makes OfType
                // throw ArgumentNullException.
                return MainObject_SkillJumpViewModelManager.OfType<MainObject_SkillJumpViewModel>();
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
            // MainObject_SkillJumpViewModel.
            this.InitializeMainObject_SkillJump(((MainObject_SkillJumpViewModel)(viewModel)));
        }
        
        public virtual MainObject_SkillJumpViewModel CreateMainObject_SkillJump()
        {
            return ((MainObject_SkillJumpViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MainObject_SkillJumpViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMainObject_SkillJump(MainObject_SkillJumpViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.MainObject_SkillJumpViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MainObject_SkillJumpViewModelManager.Remove(viewModel);
        }
    }
}
