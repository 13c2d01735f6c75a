/*
 * Creates MainObject_SkillNormal view models and keeps them in an injected manager. Initialize
 * runs the MainObjectController setup and then registers the view model, and DisposingViewModel
 * unregisters it after the base teardown. No commands are bound here, so the view model's
 * behaviour comes from the base controller alone.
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


    public class MainObject_SkillNormalControllerBase : RenleDor.AEX.MainObjectController
    {
        
        private uFrame.MVVM.IViewModelManager _MainObject_SkillNormalViewModelManager;
        
        public MainObject_SkillNormalControllerBase()
            : base() {
        }
        
		/// <summary>
		/// The IOC container fills this with the manager registered as "MainObject_SkillNormal";
		/// Initialize and DisposingViewModel both need it set.
		/// </summary>
		[uFrame.IOC.Inject("MainObject_SkillNormal")]
        public uFrame.MVVM.IViewModelManager MainObject_SkillNormalViewModelManager
        {
            get
            {
                return _MainObject_SkillNormalViewModelManager;
            }
            set
            {
                _MainObject_SkillNormalViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MainObject_SkillNormalViewModel> MainObject_SkillNormalViewModels
        {
            get
            {
                // It is evaluated again on each enumeration, so it follows the manager's current
                // contents and leaves out entries of other types.
                return MainObject_SkillNormalViewModelManager.OfType<MainObject_SkillNormalViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeMainObject_SkillNormal(((MainObject_SkillNormalViewModel)(viewModel)));
        }
        
        public virtual MainObject_SkillNormalViewModel CreateMainObject_SkillNormal()
        {
            // Each call passes a new Guid string, so view models created here get distinct
            // identifiers.
            return ((MainObject_SkillNormalViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // Builds a bare view model that shares this controller's EventAggregator.
            return new MainObject_SkillNormalViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMainObject_SkillNormal(MainObject_SkillNormalViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.MainObject_SkillNormalViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MainObject_SkillNormalViewModelManager.Remove(viewModel);
        }
    }
}
