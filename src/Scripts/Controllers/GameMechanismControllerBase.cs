/*
 * Tracks GameMechanism view models in an injected manager and routes their Mechanism_Init command
 * to an overridable hook. Initialize runs the base setup, casts the view model, binds
 * Mechanism_Init and registers the view model; DisposingViewModel unregisters it after the base
 * disposal. The handler passes the command's Sender to the empty virtual Mechanism_Init, so the
 * work of the command lives in a subclass's override.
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


    public class GameMechanismControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _GameMechanismViewModelManager;
        
        public GameMechanismControllerBase()
            : base() {
        }
        
		[uFrame.IOC.Inject("GameMechanism")]
        public uFrame.MVVM.IViewModelManager GameMechanismViewModelManager
        {
            
			get
            {
                return _GameMechanismViewModelManager;
            }
            set
            {
                _GameMechanismViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GameMechanismViewModel> GameMechanismViewModels
        {
            get
            {
                // Lazy filter over the manager, re-evaluated on every enumeration.
                return GameMechanismViewModelManager.OfType<GameMechanismViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for a view model of another type.
            this.InitializeGameMechanism(((GameMechanismViewModel)(viewModel)));
        }
        
        public virtual GameMechanismViewModel CreateGameMechanism()
        {
            // Create is given a fresh GUID string, so each call uses a distinct identifier.
            return ((GameMechanismViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GameMechanismViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGameMechanism(GameMechanismViewModel viewModel)
        {
            // The handler is bound before the view model enters the manager.
            viewModel.Mechanism_Init.Action = Mechanism_InitHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.GameMechanismViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GameMechanismViewModelManager.Remove(viewModel);
        }
        
        public virtual void Mechanism_Init(GameMechanismViewModel viewModel)
        {
        }
        
        public virtual void Mechanism_InitHandler(Mechanism_InitCommand command)
        {
            // A sender of another type reaches the hook as null.
            this.Mechanism_Init((command.Sender as GameMechanismViewModel));
        }
    }
}
