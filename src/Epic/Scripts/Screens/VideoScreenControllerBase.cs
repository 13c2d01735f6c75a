/*
 * Controls VideoScreen view models. Initialization wires the two commands to handler methods and
 * registers the view model in an injected manager; disposal removes it. When a command fires, its
 * Handler method casts the sender back to VideoScreenViewModel and calls the matching virtual
 * method. Those methods are empty here, so the actual behaviour comes from overrides in a
 * subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class VideoScreenControllerBase : CenterCommonScreenController
    {
        private IViewModelManager _VideoScreenViewModelManager;

        public VideoScreenControllerBase()
        {
        }

        /// <summary>
        /// The container injects this under the "VideoScreen" name. It is null until then, and both
        /// Initialize and DisposingViewModel need it.
        /// </summary>
        [uFrame.IOC.Inject("VideoScreen")]
        public IViewModelManager VideoScreenViewModelManager
        {
            get
            {
                return this._VideoScreenViewModelManager;
            }
            set
            {
                this._VideoScreenViewModelManager = value;
            }
        }

        public System.Collections.Generic.IEnumerable<VideoScreenViewModel> VideoScreenViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<VideoScreenViewModel>(this.VideoScreenViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws if a view model of another type is passed in.
            this.InitializeVideoScreen(((VideoScreenViewModel)(viewModel)));
        }

        public virtual VideoScreenViewModel CreateVideoScreen()
        {
            // A new GUID string is the identifier for each created view model, so repeated calls
            // never collide.
            return ((VideoScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new VideoScreenViewModel(this.EventAggregator);
        }

        public virtual void InitializeVideoScreen(VideoScreenViewModel viewModel)
        {
            // Assigning Action replaces any handler already on the command rather than adding a
            // second one.
            viewModel.UpdateVideoScreen.Action = this.UpdateVideoScreenHandler;
            viewModel.EnterSubVideoScreenCmd.Action = this.EnterSubVideoScreenCmdHandler;
            this.VideoScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // The base disposal runs first. Removal from the manager then drops the view model
            // from VideoScreenViewModels.
            this.VideoScreenViewModelManager.Remove(viewModel);
        }

        public virtual void UpdateVideoScreen(VideoScreenViewModel viewModel)
        {
        }

        public virtual void EnterSubVideoScreenCmd(VideoScreenViewModel viewModel, EnterSubVideoScreenCmdCommand arg)
        {
        }

        public virtual void UpdateVideoScreenHandler(UpdateVideoScreenCommand command)
        {
            // If the sender is not a VideoScreenViewModel, the as cast gives null, and
            // UpdateVideoScreen receives that null.
            this.UpdateVideoScreen((command.Sender as VideoScreenViewModel));
        }

        public virtual void EnterSubVideoScreenCmdHandler(EnterSubVideoScreenCmdCommand command)
        {
            // The whole command is passed as the argument, so an override can read any of its
            // fields along with the sender.
            this.EnterSubVideoScreenCmd((command.Sender as VideoScreenViewModel), command);
        }
    }
}
