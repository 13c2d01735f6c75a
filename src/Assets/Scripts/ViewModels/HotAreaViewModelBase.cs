/*
 * Base controller for hot area view models. It creates them, binds each view model command to a
 * handler, and keeps a named view model manager in step with their lifetime. When a command fires
 * its Action, the handler casts the sender back to HotAreaViewModel and calls a virtual hook,
 * which is empty here and overridden in HotAreaController; the two try commands also pass their
 * cooldown callback through. Injection must set the manager before any view model is initialized
 * or disposed.
 */
namespace RenleDor.AEX
{
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using System;
    using UnityEngine.Events;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.IOC;
    using UniRx;

    public class HotAreaControllerBase : uFrame.MVVM.Controller
    {
        private IViewModelManager _HotAreaViewModelManager;

        private MapRootViewModel _MapRoot;

        public HotAreaControllerBase()
        {
        }

        /// <summary>
        /// The container resolves this under the name HotArea, so a manager registered under any
        /// other name is not picked up.
        /// </summary>
        [uFrame.IOC.InjectAttribute("HotArea")]
        public IViewModelManager HotAreaViewModelManager
        {
            get
            {
                return this._HotAreaViewModelManager;
            }
            set
            {
                this._HotAreaViewModelManager = value;
            }
        }

        [uFrame.IOC.InjectAttribute("MapRoot")]
        public MapRootViewModel MapRoot
        {
            get
            {
                return this._MapRoot;
            }
            set
            {
                this._MapRoot = value;
            }
        }

        /// <summary>
        /// The manager is filtered each time this is enumerated, so the result reflects additions
        /// and removals made after the property was read.
        /// </summary>
        public System.Collections.Generic.IEnumerable<HotAreaViewModel> HotAreaViewModels
        {
            get
            {
                return this.HotAreaViewModelManager.OfType<HotAreaViewModel>();
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// The hard cast throws InvalidCastException if any other view model type is handed in.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeHotArea(((HotAreaViewModel)(viewModel)));
        }

        public virtual HotAreaViewModel CreateHotArea()
        {
            // A new GUID string serves as the identifier, so each call yields a distinct view
            // model.
            return ((HotAreaViewModel)(Create(System.Guid.NewGuid().ToString())));
        }

        public override ViewModel CreateEmpty()
        {
            return new HotAreaViewModel(this.EventAggregator);
        }

        /// <summary>
        /// Subclass overrides must call this base method. Otherwise the commands stay unbound and
        /// the model never enters the manager.
        /// </summary>
        public virtual void InitializeHotArea(HotAreaViewModel viewModel)
        {
            viewModel.LeftAreaBeClicked.Action = this.LeftAreaBeClickedHandler;
            viewModel.RightAreaBeClicked.Action = this.RightAreaBeClickedHandler;
            viewModel.HotArea_StartGame.Action = this.HotArea_StartGameHandler;
            viewModel.TryLeftAreaBeClicked.Action = this.TryLeftAreaBeClickedHandler;
            viewModel.TryRightAreaBeClicked.Action = this.TryRightAreaBeClickedHandler;
            this.HotAreaViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing the model here keeps HotAreaViewModels from listing disposed models.
            this.HotAreaViewModelManager.Remove(viewModel);
        }

        public virtual void LeftAreaBeClicked(HotAreaViewModel viewModel)
        {
        }

        public virtual void RightAreaBeClicked(HotAreaViewModel viewModel)
        {
        }

        public virtual void HotArea_StartGame(HotAreaViewModel viewModel)
        {
        }

        public virtual void LeftAreaBeClickedHandler(LeftAreaBeClickedCommand command)
        {
            // The as cast yields null when the sender is not a HotAreaViewModel, and that null
            // reaches the hook unchecked.
            this.LeftAreaBeClicked((command.Sender as HotAreaViewModel));
        }

        public virtual void RightAreaBeClickedHandler(RightAreaBeClickedCommand command)
        {
            this.RightAreaBeClicked((command.Sender as HotAreaViewModel));
        }

        public virtual void HotArea_StartGameHandler(HotArea_StartGameCommand command)
        {
            this.HotArea_StartGame((command.Sender as HotAreaViewModel));
        }

        public virtual void TryLeftAreaBeClickedHandler(TryLeftAreaBeClickedCommand command)
        {
            // The command argument is a CoolDownStatus callback, handed to the hook untouched;
            // whether it is ever invoked depends on the override.
            this.TryLeftAreaBeClicked((command.Sender as HotAreaViewModel), command.Argument);
        }

        public virtual void TryRightAreaBeClickedHandler(TryRightAreaBeClickedCommand command)
        {
            this.TryRightAreaBeClicked((command.Sender as HotAreaViewModel), command.Argument);
        }

        public virtual void TryLeftAreaBeClicked(HotAreaViewModel viewModel, System.Action<CoolDownStatus> arg)
        {
        }

        public virtual void TryRightAreaBeClicked(HotAreaViewModel viewModel, System.Action<CoolDownStatus> arg)
        {
        }
    }
}
