/*
 * Creates, wires and tracks MainObject_SkillMoveForward view models on top of
 * MainObjectController. Initialize runs the base setup, binds the view model's two commands to
 * this controller's handlers and adds it to the injected manager. DisposingViewModel removes it
 * again, so the manager, and the query built on it, lists only live instances. Each handler hands
 * the command's sender to a virtual method that is left empty here for a subclass to fill.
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


    public class MainObject_SkillMoveForwardControllerBase : RenleDor.AEX.MainObjectController
    {
        
        private uFrame.MVVM.IViewModelManager _MainObject_SkillMoveForwardViewModelManager;
        
        public MainObject_SkillMoveForwardControllerBase()
            : base() {
        }
        
		/// <summary>
		/// The IOC container fills this with the manager registered as
		/// "MainObject_SkillMoveForward". Initialize and DisposingViewModel both dereference it, so
		/// they throw while it is still null.
		/// </summary>
		[uFrame.IOC.Inject("MainObject_SkillMoveForward")]
        public uFrame.MVVM.IViewModelManager MainObject_SkillMoveForwardViewModelManager
        {
            get
            {
                return _MainObject_SkillMoveForwardViewModelManager;
            }
            set
            {
                _MainObject_SkillMoveForwardViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MainObject_SkillMoveForwardViewModel> MainObject_SkillMoveForwardViewModels
        {
            get
            {
                // This lazy LINQ filter runs again on each enumeration, so it reflects later adds
                // and removes and skips entries of other types.
                return MainObject_SkillMoveForwardViewModelManager.OfType<MainObject_SkillMoveForwardViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The base runs first so the MainObjectController part is set up before commands are
            // bound; the cast throws InvalidCastException for any other view model type.
            this.InitializeMainObject_SkillMoveForward(((MainObject_SkillMoveForwardViewModel)(viewModel)));
        }
        
        public virtual MainObject_SkillMoveForwardViewModel CreateMainObject_SkillMoveForward()
        {
            return ((MainObject_SkillMoveForwardViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MainObject_SkillMoveForwardViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMainObject_SkillMoveForward(MainObject_SkillMoveForwardViewModel viewModel)
        {
            // Binding Action is what routes an executed command to this controller; a command left
            // unbound reaches none of the methods below.
            viewModel.MainObject_SkillMoveForward_ToStandBy.Action = MainObject_SkillMoveForward_ToStandByHandler;
            viewModel.MainObject_SkillMoveForward_ToPrimarySpirit.Action = MainObject_SkillMoveForward_ToPrimarySpiritHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.MainObject_SkillMoveForwardViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MainObject_SkillMoveForwardViewModelManager.Remove(viewModel);
        }
        
        public virtual void MainObject_SkillMoveForward_ToStandBy(MainObject_SkillMoveForwardViewModel viewModel)
        {
        }
        
        public virtual void MainObject_SkillMoveForward_ToPrimarySpirit(MainObject_SkillMoveForwardViewModel viewModel)
        {
        }
        
        public virtual void MainObject_SkillMoveForward_ToStandByHandler(MainObject_SkillMoveForward_ToStandByCommand command)
        {
            // The as cast yields null when Sender is not this view model type, so an override gets
            // null rather than an exception.
            this.MainObject_SkillMoveForward_ToStandBy((command.Sender as MainObject_SkillMoveForwardViewModel));
        }
        
        public virtual void MainObject_SkillMoveForward_ToPrimarySpiritHandler(MainObject_SkillMoveForward_ToPrimarySpiritCommand command)
        {
            this.MainObject_SkillMoveForward_ToPrimarySpirit((command.Sender as MainObject_SkillMoveForwardViewModel));
        }
    }
}
