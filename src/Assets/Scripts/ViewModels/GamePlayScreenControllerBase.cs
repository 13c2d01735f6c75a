/*
 * Routes three GamePlayScreen view model commands (shock, draw tip, black-hole style) to
 * overridable methods and tracks each live view model in an injected manager.
 * InitializeGamePlayScreen binds each command's Action to a handler. Each handler casts the
 * command's Sender back to GamePlayScreenViewModel and calls the matching empty virtual method,
 * which a subclass overrides to do the work. Disposal removes the view model from the manager
 * after the base class has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GamePlayScreenControllerBase : MapCommonScreenController
    {
        private IViewModelManager _GamePlayScreenViewModelManager;

        public GamePlayScreenControllerBase()
        {
        }

        /// <summary>
        /// The container fills this with the manager registered as GamePlayScreen; Initialize and
        /// DisposingViewModel both use it, so it has to be injected first.
        /// </summary>
        [uFrame.IOC.Inject("GamePlayScreen")]
        public IViewModelManager GamePlayScreenViewModelManager
        {
            get
            {
                return this._GamePlayScreenViewModelManager;
            }
            set
            {
                this._GamePlayScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<GamePlayScreenViewModel> GamePlayScreenViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<GamePlayScreenViewModel>(this.GamePlayScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Base initialization runs first; the cast then throws InvalidCastException if the
            // view model is not a GamePlayScreenViewModel.
            this.InitializeGamePlayScreen(((GamePlayScreenViewModel)(viewModel)));
        }

        public virtual GamePlayScreenViewModel CreateGamePlayScreen()
        {
            // A new GUID string gives each created view model a distinct identifier.
            return ((GamePlayScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GamePlayScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeGamePlayScreen(GamePlayScreenViewModel viewModel)
        {
            viewModel.GamePlayScreen_Shock.Action = this.GamePlayScreen_ShockHandler;
            viewModel.GamePlayScreen_DrawTip.Action = this.GamePlayScreen_DrawTipHandler;
            viewModel.BG_BlackHoleStyle.Action = this.BG_BlackHoleStyleHandler;
            // Added only after all three actions are bound, so anything found through
            // GamePlayScreenViewModels already has its commands wired.
            this.GamePlayScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GamePlayScreenViewModelManager.Remove(viewModel);
        }

        public virtual void GamePlayScreen_Shock(GamePlayScreenViewModel viewModel, GamePlayScreen_ShockCommand arg)
        {
        }

        public virtual void GamePlayScreen_DrawTip(GamePlayScreenViewModel viewModel, GamePlayScreen_DrawTipCommand arg)
        {
        }

        public virtual void BG_BlackHoleStyle(GamePlayScreenViewModel viewModel, BG_BlackHoleStyleCommand arg)
        {
        }

        public virtual void GamePlayScreen_ShockHandler(GamePlayScreen_ShockCommand command)
        {
            // Sender is cast with as, so a command sent from anything other than a
            // GamePlayScreenViewModel reaches GamePlayScreen_Shock with a null view model; the two
            // handlers below behave the same way.
            this.GamePlayScreen_Shock((command.Sender as GamePlayScreenViewModel), command);
        }

        public virtual void GamePlayScreen_DrawTipHandler(GamePlayScreen_DrawTipCommand command)
        {
            this.GamePlayScreen_DrawTip((command.Sender as GamePlayScreenViewModel), command);
        }

        public virtual void BG_BlackHoleStyleHandler(BG_BlackHoleStyleCommand command)
        {
            this.BG_BlackHoleStyle((command.Sender as GamePlayScreenViewModel), command);
        }
    }
}
