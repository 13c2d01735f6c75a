/*
 * Creates and tracks MainObject_SkillResurrect view models and routes their PreformResurrect
 * command. Initialize binds that command to PreformResurrectHandler before adding the view model
 * to the injected manager. The handler passes the sender to the virtual PreformResurrect, which is
 * empty here. MainObject_SkillResurrectController overrides it to lower ExtraLifes by one after
 * the base call, and its OutOfWorldEdge executes the command while ExtraLifes is above zero.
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


    public class MainObject_SkillResurrectControllerBase : RenleDor.AEX.MainObjectController
    {
        
        private uFrame.MVVM.IViewModelManager _MainObject_SkillResurrectViewModelManager;
        
        public MainObject_SkillResurrectControllerBase()
            : base() {
        }
        
		/// <summary>
		/// The IOC container sets this to the manager registered as "MainObject_SkillResurrect";
		/// registering or removing a view model throws while it is null.
		/// </summary>
		[uFrame.IOC.Inject("MainObject_SkillResurrect")]
        public uFrame.MVVM.IViewModelManager MainObject_SkillResurrectViewModelManager
        {
            get
            {
                return _MainObject_SkillResurrectViewModelManager;
            }
            set
            {
                _MainObject_SkillResurrectViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<MainObject_SkillResurrectViewModel> MainObject_SkillResurrectViewModels
        {
            get
            {
                return MainObject_SkillResurrectViewModelManager.OfType<MainObject_SkillResurrectViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException if the view model is of another type.
            this.InitializeMainObject_SkillResurrect(((MainObject_SkillResurrectViewModel)(viewModel)));
        }
        
        public virtual MainObject_SkillResurrectViewModel CreateMainObject_SkillResurrect()
        {
            return ((MainObject_SkillResurrectViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MainObject_SkillResurrectViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeMainObject_SkillResurrect(MainObject_SkillResurrectViewModel viewModel)
        {
            // This binding lets an executed PreformResurrect command reach PreformResurrect below,
            // and through it the subclass that spends an extra life.
            viewModel.PreformResurrect.Action = PreformResurrectHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.MainObject_SkillResurrectViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MainObject_SkillResurrectViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// This is an empty hook. The subclass calls it first and then decrements ExtraLifes, so a
        /// resurrect with one life left leaves ExtraLifes at zero.
        /// </summary>
        public virtual void PreformResurrect(MainObject_SkillResurrectViewModel viewModel)
        {
        }
        
        public virtual void PreformResurrectHandler(PreformResurrectCommand command)
        {
            // A Sender of another type arrives here as null, and the subclass's ExtraLifes
            // decrement then throws NullReferenceException.
            this.PreformResurrect((command.Sender as MainObject_SkillResurrectViewModel));
        }
    }
}
