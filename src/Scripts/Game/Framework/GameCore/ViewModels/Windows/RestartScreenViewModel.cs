/*
 * Holds two parameterless command signals, RestartCmd and PlayTutorialCmd, for a screen built on
 * MenuCommonScreenViewModel, with no properties or serialized state of its own. Bind creates both
 * signals, the Execute methods send a new command object through them, and FillCommands lists them
 * by name, so the signals exist only after Bind.
 */
using System.Collections.Generic;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public partial class RestartScreenViewModelBase : MenuCommonScreenViewModel
    {
        private Signal<RestartCmdCommand> _RestartCmd;

        private Signal<PlayTutorialCmdCommand> _PlayTutorialCmd;

        public RestartScreenViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual Signal<RestartCmdCommand> RestartCmd
        {
            get { return _RestartCmd; }
            set { _RestartCmd = value; }
        }

        public virtual Signal<PlayTutorialCmdCommand> PlayTutorialCmd
        {
            get { return _PlayTutorialCmd; }
            set { _PlayTutorialCmd = value; }
        }

        public override void Bind()
        {
            base.Bind();
            RestartCmd = new Signal<RestartCmdCommand>(this);
            PlayTutorialCmd = new Signal<PlayTutorialCmdCommand>(this);
        }

        /// <summary>
        /// Each call sends a fresh, data-free RestartCmdCommand; what a restart does is left to
        /// whatever listens on the signal.
        /// </summary>
        public virtual void ExecuteRestartCmd()
        {
            RestartCmd.OnNext(new RestartCmdCommand());
        }

        public virtual void ExecutePlayTutorialCmd()
        {
            PlayTutorialCmd.OnNext(new PlayTutorialCmdCommand());
        }

        /// <summary>
        /// Nothing of this class is persisted; Read and Write only defer to
        /// MenuCommonScreenViewModel.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // typeof(void) marks both commands as taking no argument, matching the parameterless
            // Execute methods.
            list.Add(new ViewModelCommandInfo("RestartCmd", RestartCmd) { ParameterType = typeof(void) });
            list.Add(new ViewModelCommandInfo("PlayTutorialCmd", PlayTutorialCmd) { ParameterType = typeof(void) });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
	
    public partial class RestartScreenViewModel : RestartScreenViewModelBase
    {
        public RestartScreenViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
