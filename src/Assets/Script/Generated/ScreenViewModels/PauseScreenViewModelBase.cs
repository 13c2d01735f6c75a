/*
 * Holds the pause screen's five command signals on top of MenuCommonScreenViewModel, with no data
 * properties of its own. Bind has to run first, because it creates every signal. The Execute
 * methods then wrap each call in a fresh command object and push it through the matching signal.
 * FillCommands lists the signals after the base class's entries.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// Represents the view model for PauseScreen instances.
    /// </summary>
    
    public partial class PauseScreenViewModelBase : MenuCommonScreenViewModel
    {
        /// <summary>
        /// Forwards the aggregator to the base class; none of the signals exist yet, since Bind
        /// creates them.
        /// </summary>
        public PauseScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        private Signal<PauseResumeCmdCommand> _PauseResumeCmd;

        public virtual Signal<PauseResumeCmdCommand> PauseResumeCmd
        {
            get { return _PauseResumeCmd; }
            set { _PauseResumeCmd = value; }
        }

        private Signal<PauseReplayCmdCommand> _PauseReplayCmd;

        public virtual Signal<PauseReplayCmdCommand> PauseReplayCmd
        {
            get { return _PauseReplayCmd; }
            set { _PauseReplayCmd = value; }
        }

        private Signal<PauseMainMenuCmdCommand> _PauseMainMenuCmd;

        public virtual Signal<PauseMainMenuCmdCommand> PauseMainMenuCmd
        {
            get { return _PauseMainMenuCmd; }
            set { _PauseMainMenuCmd = value; }
        }

        private Signal<PauseSwitchSoundCmdCommand> _PauseSwitchSoundCmd;

        public virtual Signal<PauseSwitchSoundCmdCommand> PauseSwitchSoundCmd
        {
            get { return _PauseSwitchSoundCmd; }
            set { _PauseSwitchSoundCmd = value; }
        }

        private Signal<PauseSwitchEffectCmdCommand> _PauseSwitchEffectCmd;

        public virtual Signal<PauseSwitchEffectCmdCommand> PauseSwitchEffectCmd
        {
            get { return _PauseSwitchEffectCmd; }
            set { _PauseSwitchEffectCmd = value; }
        }


        /// <summary>
        /// Runs base.Bind first, then gives each command its own Signal owned by this view model;
        /// calling Bind again replaces every signal with a new object.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            PauseResumeCmd = new Signal<PauseResumeCmdCommand>(this);
            PauseReplayCmd = new Signal<PauseReplayCmdCommand>(this);
            PauseMainMenuCmd = new Signal<PauseMainMenuCmdCommand>(this);
            PauseSwitchSoundCmd = new Signal<PauseSwitchSoundCmdCommand>(this);
            PauseSwitchEffectCmd = new Signal<PauseSwitchEffectCmdCommand>(this);
        }

        /// <summary>
        /// Pushes an empty resume command; if Bind has not run, the signal field is still null and
        /// this throws NullReferenceException. The replay and main-menu methods behave the same
        /// way.
        /// </summary>
        public virtual  void ExecutePauseResumeCmd()
        {
            PauseResumeCmd.OnNext(new PauseResumeCmdCommand() { });
        }

        public virtual  void ExecutePauseReplayCmd()
        {
            PauseReplayCmd.OnNext(new PauseReplayCmdCommand() { });
        }

        public virtual  void ExecutePauseMainMenuCmd()
        {
            PauseMainMenuCmd.OnNext(new PauseMainMenuCmdCommand() { });
        }

        /// <summary>
        /// Copies the bool into the command's Argument, so ExecutePauseSwitchSoundCmd(false) sends
        /// Argument false; the effect switch works the same way.
        /// </summary>
        public virtual  void ExecutePauseSwitchSoundCmd(bool argument)
        {
            PauseSwitchSoundCmd.OnNext(new PauseSwitchSoundCmdCommand() { Argument = argument, });
        }

        public virtual  void ExecutePauseSwitchEffectCmd(bool argument)
        {
            PauseSwitchEffectCmd.OnNext(new PauseSwitchEffectCmdCommand() { Argument = argument, });
        }

        /// <summary>
        /// Defers to the base only; Write mirrors this because there are no fields here to store.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }

        /// <summary>
        /// ParameterType is typeof(void) for the three commands that carry no data and typeof(bool)
        /// for the two switches, matching their Execute signatures.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("PauseResumeCmd", PauseResumeCmd){ParameterType = typeof(void),});
            list.Add(new ViewModelCommandInfo("PauseReplayCmd", PauseReplayCmd){ParameterType = typeof(void),});
            list.Add(new ViewModelCommandInfo("PauseMainMenuCmd", PauseMainMenuCmd){ParameterType = typeof(void),});
            list.Add(new ViewModelCommandInfo("PauseSwitchSoundCmd", PauseSwitchSoundCmd){ParameterType = typeof(bool),});
            list.Add(new ViewModelCommandInfo("PauseSwitchEffectCmd", PauseSwitchEffectCmd){ParameterType = typeof(bool),});
        }
    
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    
    }
}
