/*
 * Creates MainObject_SkillStarMagnet view models and tracks them in an injected manager for the
 * MainObject_SkillStarMagnetViewModels query. Order matters in both directions: Initialize sets up
 * the MainObjectController part before registering, and DisposingViewModel tears it down before
 * removing the entry. No commands are bound here.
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


    public class MainObject_SkillStarMagnetControllerBase : RenleDor.AEX.MainObjectController
    {
        
        private uFrame.MVVM.IViewModelManager _MainObject_SkillStarMagnetViewModelManager;
        
        public MainObject_SkillStarMagnetControllerBase()
            : base() {
        }
        
		/// <summary>
		/// This is set through property injection with the manager named
		/// "MainObject_SkillStarMagnet"; until then it is null and registering a view model throws.
		/// </summary>
		[uFrame.IOC.Inject("MainObject_SkillStarMagnet")]
        public uFrame.MVVM.IViewModelManager MainObject_SkillStarMagnetViewModelManager
        {
            get
            {
                return _MainObject_SkillStarMagnetViewModelManager;
            }
            set
            {
                _MainObject_SkillStarMagnetViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MainObject_SkillStarMagnetViewModel> MainObject_SkillStarMagnetViewModels
        {
            get
            {
                // The filter runs lazily on each enumeration.
                return MainObject_SkillStarMagnetViewModelManager.OfType<MainObject_SkillStarMagnetViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if a view model of any other type is passed in.
            this.InitializeMainObject_SkillStarMagnet(((MainObject_SkillStarMagnetViewModel)(viewModel)));
        }
        
        public virtual MainObject_SkillStarMagnetViewModel CreateMainObject_SkillStarMagnet()
        {
            // Create receives a fresh Guid string as the identifier for the new view model.
            return ((MainObject_SkillStarMagnetViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // The new view model shares this controller's EventAggregator.
            return new MainObject_SkillStarMagnetViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMainObject_SkillStarMagnet(MainObject_SkillStarMagnetViewModel viewModel)
        {
            // Add the viewModel to the controllers manager to track the view model instance
            this.MainObject_SkillStarMagnetViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MainObject_SkillStarMagnetViewModelManager.Remove(viewModel);
        }
    }
}
