/*
 * Controls VideoSubScreen view models. Initialization binds the back and minimap commands to
 * handlers and adds the view model to an injected manager; disposal removes it. Each handler casts
 * the command sender to VideoSubScreenViewModel and forwards to a virtual method that is empty
 * here, leaving the behaviour to a subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class VideoSubScreenControllerBase : CenterCommonScreenController
    {
        private IViewModelManager _VideoSubScreenViewModelManager;

        public VideoSubScreenControllerBase()
        {
        }

        /// <summary>
        /// Injected by name as "VideoSubScreen". Both Initialize and DisposingViewModel dereference
        /// it, so injection must happen first.
        /// </summary>
        [uFrame.IOC.Inject("VideoSubScreen")]
        public IViewModelManager VideoSubScreenViewModelManager
        {
            get
            {
                return this._VideoSubScreenViewModelManager;
            }
            set
            {
                this._VideoSubScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<VideoSubScreenViewModel> VideoSubScreenViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<VideoSubScreenViewModel>(this.VideoSubScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws for a view model of any other type.
            this.InitializeVideoSubScreen(((VideoSubScreenViewModel)(viewModel)));
        }

        public virtual VideoSubScreenViewModel CreateVideoSubScreen()
        {
            // Each created view model gets a fresh GUID string as its identifier.
            return ((VideoSubScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new VideoSubScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeVideoSubScreen(VideoSubScreenViewModel viewModel)
        {
            // Each assignment replaces the command's previous Action, so at most one handler is
            // bound per command.
            viewModel.BackVideoScreenCmd.Action = this.BackVideoScreenCmdHandler;
            viewModel.ActiveMinMapCmd.Action = this.ActiveMinMapCmdHandler;
            this.VideoSubScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base disposal runs before removal, after which VideoSubScreenViewModels no
            // longer yields this view model.
            this.VideoSubScreenViewModelManager.Remove(viewModel);
        }

        public virtual void BackVideoScreenCmd(VideoSubScreenViewModel viewModel)
        {
        }

        public virtual void ActiveMinMapCmd(VideoSubScreenViewModel viewModel, bool arg)
        {
        }

        public virtual void BackVideoScreenCmdHandler(BackVideoScreenCmdCommand command)
        {
            // A sender of another type becomes null through the as cast and is passed to
            // BackVideoScreenCmd as null.
            this.BackVideoScreenCmd((command.Sender as VideoSubScreenViewModel));
        }

        public virtual void ActiveMinMapCmdHandler(ActiveMinMapCmdCommand command)
        {
            // command.Argument holds the bool sent with the command and is handed on unchanged
            // alongside the cast sender.
            this.ActiveMinMapCmd((command.Sender as VideoSubScreenViewModel), command.Argument);
        }
    }
}
