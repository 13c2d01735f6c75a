/*
 * Holds the level manager's state as three observable properties and exposes six commands as
 * signals that views and other code publish to. Bind must run first, because it creates every
 * signal and property object. Until then the backing fields are null, so the value wrappers, the
 * Execute methods, FillCommands and FillProperties would all hit a null. Value wrappers such as
 * CurrentLevel read and write through P<>.Value, so every change goes through the property object.
 * FillCommands and FillProperties register those same objects with the framework by name, along
 * with the parameter type each command carries.
 */
namespace RenleDor.AEX
{
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.Kernel;
    
    public class LevelManagerViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Backing field for CurrentLevelProperty; it is null until Bind assigns it, and the same
        /// holds for the other two property fields.
        /// </summary>
        private P<LevelInfo> _CurrentLevelProperty;
        
        private P<GameViewModel> _CurrentGameProperty;
        
        private P<string> _ServerLevelLoadStatusProperty;
        
        /// <summary>
        /// Backing field for FinishCurrentLevel; like the other five signals, it is created in Bind
        /// with this view model as its owner.
        /// </summary>
        private Signal<FinishCurrentLevelCommand> _FinishCurrentLevel;
        
        private Signal<LoadCurrentLevelCommand> _LoadCurrentLevel;
        
        private Signal<LoadNextLevelCommand> _LoadNextLevel;
        
        private Signal<LoadCurrentLevelForReplayCommand> _LoadCurrentLevelForReplay;
        
        private Signal<ClearLevelContainerCommand> _ClearLevelContainer;
        
        private Signal<GenBlackHoleLevelCommand> _GenBlackHoleLevel;
        
        /// <summary>
        /// The aggregator goes straight to ViewModel, and this class keeps no copy of it.
        /// </summary>
        public LevelManagerViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The setter replaces the whole property object, not its value; code that already holds
        /// the previous object keeps using that object.
        /// </summary>
        public virtual P<LevelInfo> CurrentLevelProperty
        {
            get
            {
                return this._CurrentLevelProperty;
            }
            set
            {
                this._CurrentLevelProperty = value;
            }
        }
        
        public virtual P<GameViewModel> CurrentGameProperty
        {
            get
            {
                return this._CurrentGameProperty;
            }
            set
            {
                this._CurrentGameProperty = value;
            }
        }
        
        public virtual P<string> ServerLevelLoadStatusProperty
        {
            get
            {
                return this._ServerLevelLoadStatusProperty;
            }
            set
            {
                this._ServerLevelLoadStatusProperty = value;
            }
        }
        
        /// <summary>
        /// Shortcut over CurrentLevelProperty.Value; reading or writing it before Bind throws a
        /// NullReferenceException, because the property object does not exist yet.
        /// </summary>
        public virtual LevelInfo CurrentLevel
        {
            get
            {
                return this.CurrentLevelProperty.Value;
            }
            set
            {
                this.CurrentLevelProperty.Value = value;
            }
        }
        
        public virtual GameViewModel CurrentGame
        {
            get
            {
                return this.CurrentGameProperty.Value;
            }
            set
            {
                this.CurrentGameProperty.Value = value;
            }
        }
        
        public virtual string ServerLevelLoadStatus
        {
            get
            {
                return this.ServerLevelLoadStatusProperty.Value;
            }
            set
            {
                this.ServerLevelLoadStatusProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Setting this swaps in a different signal object; subscriptions made on the previous
        /// object stay with that object.
        /// </summary>
        public virtual Signal<FinishCurrentLevelCommand> FinishCurrentLevel
        {
            get
            {
                return this._FinishCurrentLevel;
            }
            set
            {
                this._FinishCurrentLevel = value;
            }
        }
        
        public virtual Signal<LoadCurrentLevelCommand> LoadCurrentLevel
        {
            get
            {
                return this._LoadCurrentLevel;
            }
            set
            {
                this._LoadCurrentLevel = value;
            }
        }
        
        public virtual Signal<LoadNextLevelCommand> LoadNextLevel
        {
            get
            {
                return this._LoadNextLevel;
            }
            set
            {
                this._LoadNextLevel = value;
            }
        }
        
        public virtual Signal<LoadCurrentLevelForReplayCommand> LoadCurrentLevelForReplay
        {
            get
            {
                return this._LoadCurrentLevelForReplay;
            }
            set
            {
                this._LoadCurrentLevelForReplay = value;
            }
        }
        
        public virtual Signal<ClearLevelContainerCommand> ClearLevelContainer
        {
            get
            {
                return this._ClearLevelContainer;
            }
            set
            {
                this._ClearLevelContainer = value;
            }
        }
        
        public virtual Signal<GenBlackHoleLevelCommand> GenBlackHoleLevel
        {
            get
            {
                return this._GenBlackHoleLevel;
            }
            set
            {
                this._GenBlackHoleLevel = value;
            }
        }
        
        public override void Bind()
        {
            // base.Bind runs first, then the six signals and the three properties are created. The
            // signals are assigned through the virtual setters, so an override of those setters
            // sees them. The three P<> objects go straight into their backing fields, bypassing
            // the property setters. Each P<> gets the name its wrapper uses, for example
            // "CurrentLevel" for CurrentLevelProperty.
            base.Bind();
            this.FinishCurrentLevel = new Signal<FinishCurrentLevelCommand>(this);
            this.LoadCurrentLevel = new Signal<LoadCurrentLevelCommand>(this);
            this.LoadNextLevel = new Signal<LoadNextLevelCommand>(this);
            this.LoadCurrentLevelForReplay = new Signal<LoadCurrentLevelForReplayCommand>(this);
            this.ClearLevelContainer = new Signal<ClearLevelContainerCommand>(this);
            this.GenBlackHoleLevel = new Signal<GenBlackHoleLevelCommand>(this);
            //generated property: CurrentLevelProperty
            this._CurrentLevelProperty = new P<LevelInfo>(this, "CurrentLevel");
            //generated property: CurrentGameProperty
            this._CurrentGameProperty = new P<GameViewModel>(this, "CurrentGame");
            //generated property: ServerLevelLoadStatusProperty
            this._ServerLevelLoadStatusProperty = new P<string>(this, "ServerLevelLoadStatus");
        }
        
        /// <summary>
        /// Publishes a new command with no Sender set, unlike the view's Execute methods, which set
        /// Sender to this view model first.
        /// </summary>
        public virtual void ExecuteFinishCurrentLevel()
        {
            this.FinishCurrentLevel.OnNext(new FinishCurrentLevelCommand());
        }
        
        public virtual void ExecuteLoadCurrentLevel()
        {
            this.LoadCurrentLevel.OnNext(new LoadCurrentLevelCommand());
        }
        
        public virtual void ExecuteLoadNextLevel()
        {
            this.LoadNextLevel.OnNext(new LoadNextLevelCommand());
        }
        
        public virtual void ExecuteClearLevelContainer()
        {
            this.ClearLevelContainer.OnNext(new ClearLevelContainerCommand());
        }
        
        /// <summary>
        /// Forwards the caller's command object as it is, including null; these two commands are
        /// published only with an argument the caller supplies.
        /// </summary>
        public virtual void Execute(LoadCurrentLevelForReplayCommand argument)
        {
            this.LoadCurrentLevelForReplay.OnNext(argument);
        }
        
        public virtual void Execute(GenBlackHoleLevelCommand argument)
        {
            this.GenBlackHoleLevel.OnNext(argument);
        }
        
        /// <summary>
        /// Only calls the base class; none of this class's properties or signals are read here, and
        /// Write below does the same.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            // The names match the signal properties. ParameterType is void for the four commands
            // sent without data, and it is the command type for LoadCurrentLevelForReplay and
            // GenBlackHoleLevel, matching the Execute overloads above. If this runs before Bind,
            // every entry holds a null signal.
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("FinishCurrentLevel", this.FinishCurrentLevel) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("LoadCurrentLevel", this.LoadCurrentLevel) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("LoadNextLevel", this.LoadNextLevel) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("LoadCurrentLevelForReplay", this.LoadCurrentLevelForReplay) {
                        ParameterType = typeof(LoadCurrentLevelForReplayCommand)});
            list.Add(new ViewModelCommandInfo("ClearLevelContainer", this.ClearLevelContainer) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GenBlackHoleLevel", this.GenBlackHoleLevel) {
                        ParameterType = typeof(GenBlackHoleLevelCommand)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            // Registers the three backing P<> objects, each with all four ViewModelPropertyInfo
            // flags set to false; their names come from the strings given in Bind.
            base.FillProperties(list);
            //generated property: CurrentLevelProperty
            list.Add(new ViewModelPropertyInfo(this._CurrentLevelProperty, false, false, false, false));
            //generated property: CurrentGameProperty
            list.Add(new ViewModelPropertyInfo(this._CurrentGameProperty, false, false, false, false));
            //generated property: ServerLevelLoadStatusProperty
            list.Add(new ViewModelPropertyInfo(this._ServerLevelLoadStatusProperty, false, false, false, false));
        }
    }
}
