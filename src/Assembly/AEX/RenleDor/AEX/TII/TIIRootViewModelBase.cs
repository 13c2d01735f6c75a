//-------------------------------------
// this class is generated automatically
//-------------------------------------
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    /// <summary>
    /// Observable view model for the TII root, holding four reactive values, a state machine status
    /// and eight command signals, all created in Bind. Each public property is a thin wrapper over
    /// a backing P&lt;T&gt;, TiiSM or Signal, and each Execute overload forwards a command object
    /// to its signal. Read and Write persist only the state machine status, while FillCommands and
    /// FillProperties expose the signals and properties to the framework by name.
    /// </summary>
    public class TIIRootViewModelBase : uFrame.MVVM.ViewModel
    {
        /// <summary>
        /// State machine holding the current TiiStatus; Bind creates it under the name "TiiStatus",
        /// which is also the key that Read and Write use.
        /// </summary>
        private TiiSM _TiiStatusProperty;
        /// <summary>
        /// Reactive wrappers for the Game reference and the three id strings; they stay null until
        /// Bind runs, so the plain accessors below dereference null if used earlier.
        /// </summary>
        private uFrame.MVVM.P<GameViewModel> _GameProperty;
        private uFrame.MVVM.P<string> _NextTSNidProperty;
        private uFrame.MVVM.P<string> _RollbackTSNidProperty;
        private uFrame.MVVM.P<string> _tsn_idProperty;
        private uFrame.MVVM.Signal<TIIAddDialogBoxCommand> _TIIAddDialogBox;

        private uFrame.MVVM.Signal<TIIClearDialogBoxCommand> _TIIClearDialogBox;

        private uFrame.MVVM.Signal<TIIAddBlackMaskCommand> _TIIAddBlackMask;

        private uFrame.MVVM.Signal<TIIClearBlackMaskCommand> _TIIClearBlackMask;

        private uFrame.MVVM.Signal<TIIAddStageCommand> _TIIAddStage;

        private uFrame.MVVM.Signal<TIIClearStageCommand> _TIIClearStage;

        private uFrame.MVVM.Signal<TiiAddDemoCommand> _TiiAddDemo;

        private uFrame.MVVM.Signal<TiiClearDemoCommand> _TiiClearDemo;

        /// <summary>
        /// Passes the aggregator through to the framework ViewModel; no property or signal exists
        /// yet at this point, because they are all built in Bind.
        /// </summary>
        public TIIRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual TiiSM TiiStatusProperty
        {
            get
            {
                return _TiiStatusProperty;
            }
            set
            {
                _TiiStatusProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes the TiiSM's current state through its Value, so it needs Bind to have
        /// run; Write also relies on this getter returning a non-null state, because it reads the
        /// state's Name.
        /// </summary>
        public virtual Invert.StateMachine.State TiiStatus
        {
            get
            {
                return TiiStatusProperty.Value;
            }
            set
            {
                TiiStatusProperty.Value = value;
            }
        }

        /// <summary>
        /// Exposes the reactive wrapper itself so callers can observe changes to Game; the Game
        /// accessor further down reads and writes its Value.
        /// </summary>
        public virtual uFrame.MVVM.P<GameViewModel> GameProperty
        {
            get
            {
                return _GameProperty;
            }
            set
            {
                _GameProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<string> NextTSNidProperty
        {
            get
            {
                return _NextTSNidProperty;
            }
            set
            {
                _NextTSNidProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<string> RollbackTSNidProperty
        {
            get
            {
                return _RollbackTSNidProperty;
            }
            set
            {
                _RollbackTSNidProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<string> tsn_idProperty
        {
            get
            {
                return _tsn_idProperty;
            }
            set
            {
                _tsn_idProperty = value;
            }
        }

        /// <summary>
        /// Shortcut to GameProperty.Value, so a new view model set here passes through the reactive
        /// wrapper rather than a plain field.
        /// </summary>
        public virtual GameViewModel Game
        {
            get
            {
                return GameProperty.Value;
            }
            set
            {
                GameProperty.Value = value;
            }
        }

        /// <summary>
        /// The three id accessors follow the same pattern, each going through its own
        /// P&lt;string&gt;, so each needs Bind to have created its wrapper first.
        /// </summary>
        public virtual string NextTSNid
        {
            get
            {
                return NextTSNidProperty.Value;
            }
            set
            {
                NextTSNidProperty.Value = value;
            }
        }

        public virtual string RollbackTSNid
        {
            get
            {
                return RollbackTSNidProperty.Value;
            }
            set
            {
                RollbackTSNidProperty.Value = value;
            }
        }

        public virtual string tsn_id
        {
            get
            {
                return tsn_idProperty.Value;
            }
            set
            {
                tsn_idProperty.Value = value;
            }
        }

        /// <summary>
        /// Signal accessors are virtual and settable; Bind assigns the signals through these
        /// setters, so an override of a setter sees the instances that Bind creates.
        /// </summary>
        public virtual uFrame.MVVM.Signal<TIIAddDialogBoxCommand> TIIAddDialogBox
        {
            get
            {
                return _TIIAddDialogBox;
            }
            set
            {
                _TIIAddDialogBox = value;
            }
        }

        public virtual uFrame.MVVM.Signal<TIIClearDialogBoxCommand> TIIClearDialogBox
        {
            get
            {
                return _TIIClearDialogBox;
            }
            set
            {
                _TIIClearDialogBox = value;
            }
        }

        public virtual uFrame.MVVM.Signal<TIIAddBlackMaskCommand> TIIAddBlackMask
        {
            get
            {
                return _TIIAddBlackMask;
            }
            set
            {
                _TIIAddBlackMask = value;
            }
        }

        public virtual uFrame.MVVM.Signal<TIIClearBlackMaskCommand> TIIClearBlackMask
        {
            get
            {
                return _TIIClearBlackMask;
            }
            set
            {
                _TIIClearBlackMask = value;
            }
        }

        public virtual uFrame.MVVM.Signal<TIIAddStageCommand> TIIAddStage
        {
            get
            {
                return _TIIAddStage;
            }
            set
            {
                _TIIAddStage = value;
            }
        }

        public virtual uFrame.MVVM.Signal<TIIClearStageCommand> TIIClearStage
        {
            get
            {
                return _TIIClearStage;
            }
            set
            {
                _TIIClearStage = value;
            }
        }

        public virtual uFrame.MVVM.Signal<TiiAddDemoCommand> TiiAddDemo
        {
            get
            {
                return _TiiAddDemo;
            }
            set
            {
                _TiiAddDemo = value;
            }
        }

        public virtual uFrame.MVVM.Signal<TiiClearDemoCommand> TiiClearDemo
        {
            get
            {
                return _TiiClearDemo;
            }
            set
            {
                _TiiClearDemo = value;
            }
        }

        /// <summary>
        /// Calls the framework Bind first, then creates every signal and reactive value with this
        /// view model as owner. Signals are assigned through the virtual setters, while the
        /// P&lt;T&gt; and TiiSM fields are written directly, so property setter overrides are
        /// bypassed here. The string given to each P&lt;T&gt; matches its accessor name, and TiiSM
        /// gets "TiiStatus", the key that Read and Write use.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.TIIAddDialogBox = new uFrame.MVVM.Signal<TIIAddDialogBoxCommand>(this);
            this.TIIClearDialogBox = new uFrame.MVVM.Signal<TIIClearDialogBoxCommand>(this);
            this.TIIAddBlackMask = new uFrame.MVVM.Signal<TIIAddBlackMaskCommand>(this);
            this.TIIClearBlackMask = new uFrame.MVVM.Signal<TIIClearBlackMaskCommand>(this);
            this.TIIAddStage = new uFrame.MVVM.Signal<TIIAddStageCommand>(this);
            this.TIIClearStage = new uFrame.MVVM.Signal<TIIClearStageCommand>(this);
            this.TiiAddDemo = new uFrame.MVVM.Signal<TiiAddDemoCommand>(this);
            this.TiiClearDemo = new uFrame.MVVM.Signal<TiiClearDemoCommand>(this);
            this._GameProperty = new uFrame.MVVM.P<GameViewModel>(this, "Game");
            this._NextTSNidProperty = new uFrame.MVVM.P<string>(this, "NextTSNid");
            this._RollbackTSNidProperty = new uFrame.MVVM.P<string>(this, "RollbackTSNid");
            this._tsn_idProperty = new uFrame.MVVM.P<string>(this, "tsn_id");
            this._TiiStatusProperty = new TiiSM(this, "TiiStatus");
        }

        /// <summary>
        /// Each Execute overload pushes its argument to the signal of the same command type through
        /// OnNext, so that signal's subscribers receive the exact command object passed in; calling
        /// one before Bind dereferences a null signal.
        /// </summary>
        public virtual void Execute(TIIAddDialogBoxCommand argument)
        {
            this.TIIAddDialogBox.OnNext(argument);
        }

        public virtual void Execute(TIIClearDialogBoxCommand argument)
        {
            this.TIIClearDialogBox.OnNext(argument);
        }

        public virtual void Execute(TIIAddBlackMaskCommand argument)
        {
            this.TIIAddBlackMask.OnNext(argument);
        }

        public virtual void Execute(TIIClearBlackMaskCommand argument)
        {
            this.TIIClearBlackMask.OnNext(argument);
        }

        public virtual void Execute(TIIAddStageCommand argument)
        {
            this.TIIAddStage.OnNext(argument);
        }

        public virtual void Execute(TIIClearStageCommand argument)
        {
            this.TIIClearStage.OnNext(argument);
        }

        public virtual void Execute(TiiAddDemoCommand argument)
        {
            this.TiiAddDemo.OnNext(argument);
        }

        public virtual void Execute(TiiClearDemoCommand argument)
        {
            this.TiiClearDemo.OnNext(argument);
        }

        /// <summary>
        /// Restores only the state machine by reading the state name stored under "TiiStatus" and
        /// handing it to SetState. Game and the three id strings are not read, so they keep
        /// whatever values they already hold. Bind must have created _TiiStatusProperty first.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this._TiiStatusProperty.SetState(stream.DeserializeString("TiiStatus"));
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Persists nothing but the current state's Name under "TiiStatus", the counterpart of
            // Read; TiiStatus must be non-null here, or reading Name throws.
            stream.SerializeString("TiiStatus", this.TiiStatus.Name);
        }

        /// <summary>
        /// Appends one ViewModelCommandInfo per signal after the base entries, each under the
        /// command's name with its parameter type. The entries capture the signal instances that
        /// exist at call time, so if this runs before Bind they hold null.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("TIIAddDialogBox", this.TIIAddDialogBox) { ParameterType = typeof(TIIAddDialogBoxCommand)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("TIIClearDialogBox", this.TIIClearDialogBox) { ParameterType = typeof(TIIClearDialogBoxCommand)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("TIIAddBlackMask", this.TIIAddBlackMask) { ParameterType = typeof(TIIAddBlackMaskCommand)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("TIIClearBlackMask", this.TIIClearBlackMask) { ParameterType = typeof(TIIClearBlackMaskCommand)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("TIIAddStage", this.TIIAddStage) { ParameterType = typeof(TIIAddStageCommand)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("TIIClearStage", this.TIIClearStage) { ParameterType = typeof(TIIClearStageCommand)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("TiiAddDemo", this.TiiAddDemo) { ParameterType = typeof(TiiAddDemoCommand)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("TiiClearDemo", this.TiiClearDemo) { ParameterType = typeof(TiiClearDemoCommand)});
        }

        /// <summary>
        /// Registers the five reactive values with the framework after the base entries, including
        /// the state machine, which is passed in like any other property; every entry uses the same
        /// four false flags.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._TiiStatusProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._NextTSNidProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._RollbackTSNidProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._tsn_idProperty, false, false, false, false));
        }
    }
}
