/*
 * Tracks Combo view models in an injected manager and connects their ComboIn, ComboOut and
 * ComboOutQuick commands to overridable hooks. Initialize runs the base setup, casts the view
 * model, binds the three commands to their handlers and adds the view model to the manager;
 * DisposingViewModel removes it once the base disposal has run. Each handler passes the command's
 * Sender, cast with as, to an empty virtual method, so the behavior of all three commands lives in
 * a subclass.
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


    public class ComboControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _ComboViewModelManager;
        
        public ComboControllerBase()
            : base() {
        }
        
		[uFrame.IOC.Inject("Combo")]
        public uFrame.MVVM.IViewModelManager ComboViewModelManager
        {
            
			get
            {
                return _ComboViewModelManager;
            }
            set
            {
                _ComboViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<ComboViewModel> ComboViewModels
        {
            get
            {
                return ComboViewModelManager.OfType<ComboViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if a view model of another type is handed in.
            this.InitializeCombo(((ComboViewModel)(viewModel)));
        }
        
        public virtual ComboViewModel CreateCombo()
        {
            // Each call asks Create for a view model under a new GUID string, so each call uses a
            // distinct identifier.
            return ((ComboViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new ComboViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeCombo(ComboViewModel viewModel)
        {
            viewModel.ComboIn.Action = ComboInHandler;
            viewModel.ComboOut.Action = ComboOutHandler;
            // ComboOut and ComboOutQuick get separate handlers and separate hooks, so a subclass
            // can treat them differently.
            viewModel.ComboOutQuick.Action = ComboOutQuickHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.ComboViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.ComboViewModelManager.Remove(viewModel);
        }
        
        public virtual void ComboIn(ComboViewModel viewModel)
        {
        }
        
        public virtual void ComboOut(ComboViewModel viewModel)
        {
        }
        
        public virtual void ComboOutQuick(ComboViewModel viewModel)
        {
        }
        
        public virtual void ComboInHandler(ComboInCommand command)
        {
            this.ComboIn((command.Sender as ComboViewModel));
        }
        
        public virtual void ComboOutHandler(ComboOutCommand command)
        {
            this.ComboOut((command.Sender as ComboViewModel));
        }
        
        public virtual void ComboOutQuickHandler(ComboOutQuickCommand command)
        {
            // A sender that is not a ComboViewModel reaches the hook as null.
            this.ComboOutQuick((command.Sender as ComboViewModel));
        }
    }
}
