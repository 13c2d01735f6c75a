/*
 * Keeps a registry of half-gravity skill view models for a controller built on
 * MainObjectController, so these instances also get its run-state updates. Initialize runs the
 * main-object setup first and then adds the instance to the injected manager. DisposingViewModel
 * tears down through the base and then removes it. New instances are keyed by a fresh GUID string,
 * and CreateEmpty binds them to the event aggregator.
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


    public class MainObject_SkillHalfGravityControllerBase : RenleDor.AEX.MainObjectController
    {
        
        private uFrame.MVVM.IViewModelManager _MainObject_SkillHalfGravityViewModelManager;
        
        public MainObject_SkillHalfGravityControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Filled from the container binding "MainObject_SkillHalfGravity". Initialization and
		/// disposal dereference it, so it must be injected before either runs.
		/// </summary>
		[uFrame.IOC.Inject("MainObject_SkillHalfGravity")]
        public uFrame.MVVM.IViewModelManager MainObject_SkillHalfGravityViewModelManager
        {
            get
            {
                return _MainObject_SkillHalfGravityViewModelManager;
            }
            set
            {
                _MainObject_SkillHalfGravityViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MainObject_SkillHalfGravityViewModel> MainObject_SkillHalfGravityViewModels
        {
            get
            {
                // This is a lazy filter over the current contents. OfType throws
                // ArgumentNullException while the manager is unset.
                return MainObject_SkillHalfGravityViewModelManager.OfType<MainObject_SkillHalfGravityViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for any view model of another type.
            this.InitializeMainObject_SkillHalfGravity(((MainObject_SkillHalfGravityViewModel)(viewModel)));
        }
        
        public virtual MainObject_SkillHalfGravityViewModel CreateMainObject_SkillHalfGravity()
        {
            // Guid.ToString() gives 36 characters (32 hex digits and 4 hyphens), so each call gets
            // a unique identifier. The cast works only if Create returns this view model type.
            return ((MainObject_SkillHalfGravityViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MainObject_SkillHalfGravityViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMainObject_SkillHalfGravity(MainObject_SkillHalfGravityViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.MainObject_SkillHalfGravityViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MainObject_SkillHalfGravityViewModelManager.Remove(viewModel);
        }
    }
}
