/*
 * Tracks GameLimit view models in an injected manager and routes their LoadFromTiiSetting command
 * to an overridable hook. Initialize runs the base setup, casts the view model, binds the command
 * and registers the view model; DisposingViewModel unregisters it after the base disposal. The
 * handler forwards the command's Sender to the empty virtual LoadFromTiiSetting, which
 * GameLimitController overrides to fill the limit flags.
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


    public class GameLimitControllerBase : uFrame.MVVM.Controller
    {
        
        private uFrame.MVVM.IViewModelManager _GameLimitViewModelManager;
        
        public GameLimitControllerBase()
            : base() {
        }
        
		[uFrame.IOC.Inject("GameLimit")]
        public uFrame.MVVM.IViewModelManager GameLimitViewModelManager
        {
            
			get
            {
                return _GameLimitViewModelManager;
            }
            set
            {
                _GameLimitViewModelManager = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<GameLimitViewModel> GameLimitViewModels
        {
            get
            {
                return GameLimitViewModelManager.OfType<GameLimitViewModel>();
            }
        }
        
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Hard cast: any other view model type throws here.
            this.InitializeGameLimit(((GameLimitViewModel)(viewModel)));
        }
        
        public virtual GameLimitViewModel CreateGameLimit()
        {
            // Create receives a new GUID string as the identifier, one per call.
            return ((GameLimitViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GameLimitViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeGameLimit(GameLimitViewModel viewModel)
        {
            // Bound before registration, so the command has its handler by the time the manager
            // holds the view model.
            viewModel.LoadFromTiiSetting.Action = LoadFromTiiSettingHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.GameLimitViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GameLimitViewModelManager.Remove(viewModel);
        }
        
        public virtual void LoadFromTiiSetting(GameLimitViewModel viewModel)
        {
        }
        
        public virtual void LoadFromTiiSettingHandler(LoadFromTiiSettingCommand command)
        {
            // A sender of another type reaches the hook as null.
            this.LoadFromTiiSetting((command.Sender as GameLimitViewModel));
        }
    }
}
