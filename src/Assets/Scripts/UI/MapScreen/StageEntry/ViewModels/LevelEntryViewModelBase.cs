/*
 * Keeps one level entry's state as eight properties: stage info, star count, a playable flag,
 * status and id numbers, a click flag, a box state and a box-level flag. Bind creates the four
 * signals and the eight properties, so every wrapper and Execute method depends on Bind having
 * run. Each Execute method builds a new command and pushes it into its signal; only SelectLevel
 * carries data, a StageInfo. Read and Write move six of the eight values through the stream by
 * key. The Fill methods list every signal and property for the framework.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;



namespace RenleDor.AEX
{
    public class LevelEntryViewModelBase : ViewModel 
    {
        /// <summary>
        /// Object-valued property that Read and Write never touch, so after a Read it keeps
        /// whatever value it held before.
        /// </summary>
        private P<StageInfo> _StageInfoProperty;
        
        private P<int> _StarCountProperty;
        
        private P<bool> _IsCanPlayProperty;
        
        private P<int> _LevelStatusProperty;
        
        private P<int> _LevelIDProperty;
        
        private P<bool> _CanReceiveClickProperty;
        
        /// <summary>
        /// Enum-valued property; like StageInfo it is absent from Read and Write, so its value does
        /// not travel through the stream.
        /// </summary>
        private P<LevelEntryBoxState> _BoxStateProperty;
        
        private P<bool> _IsBoxLevelProperty;
        
        /// <summary>
        /// Signal fields stay null until Bind, and the Execute methods call OnNext on them without
        /// a check.
        /// </summary>
        private Signal<SelectLevelCommand> _SelectLevel;

        private Signal<IniitLevelEntryCommand> _IniitLevelEntry;

        private Signal<UpdateLevelEntryCommand> _UpdateLevelEntry;

        private Signal<PlayEffectCommand> _PlayEffect;

				
        public LevelEntryViewModelBase(IEventAggregator aggregator) : base(aggregator){}
        
        public virtual P<StageInfo> StageInfoProperty
        {
            get { return _StageInfoProperty; }
            set { _StageInfoProperty = value;  }
        }
        
        public virtual P<int> StarCountProperty
        {
            get { return _StarCountProperty; }
            set { _StarCountProperty = value;  }
        }
        
        public virtual P<bool> IsCanPlayProperty
        {
            get { return _IsCanPlayProperty; }
            set { _IsCanPlayProperty = value;  }
        }
        
        public virtual P<int> LevelStatusProperty
        {
            get { return _LevelStatusProperty; }
            set { _LevelStatusProperty = value;  }
        }
        
        public virtual P<int> LevelIDProperty
        {
            get { return _LevelIDProperty; }
            set { _LevelIDProperty = value;  }
        }
        
        public virtual P<bool> CanReceiveClickProperty
        {
            get { return _CanReceiveClickProperty; }
            set { _CanReceiveClickProperty = value;  }
        }
        
        public virtual P<LevelEntryBoxState> BoxStateProperty
        {
            get { return _BoxStateProperty; }
            set { _BoxStateProperty = value;  }
        }
        
        public virtual P<bool> IsBoxLevelProperty
        {
            get { return _IsBoxLevelProperty; }
            set { _IsBoxLevelProperty = value;  }
        }
        
        /// <summary>
        /// Like every wrapper below, this goes through the backing property object's Value; until
        /// Bind assigns that object it is null and access throws.
        /// </summary>
        public virtual StageInfo StageInfo
        {
            get { return StageInfoProperty.Value; }
            set { StageInfoProperty.Value = value; }
        }
        
        public virtual int StarCount
        {
            get { return StarCountProperty.Value; }
            set { StarCountProperty.Value = value; }
        }
        
        public virtual bool IsCanPlay
        {
            get { return IsCanPlayProperty.Value; }
            set { IsCanPlayProperty.Value = value; }
        }
        
        public virtual int LevelStatus
        {
            get { return LevelStatusProperty.Value; }
            set { LevelStatusProperty.Value = value; }
        }
        
        public virtual int LevelID
        {
            get { return LevelIDProperty.Value; }
            set { LevelIDProperty.Value = value; }
        }
        
        public virtual bool CanReceiveClick
        {
            get { return CanReceiveClickProperty.Value; }
            set { CanReceiveClickProperty.Value = value; }
        }
        
        public virtual LevelEntryBoxState BoxState
        {
            get { return BoxStateProperty.Value; }
            set { BoxStateProperty.Value = value; }
        }
        
        public virtual bool IsBoxLevel
        {
            get { return IsBoxLevelProperty.Value; }
            set { IsBoxLevelProperty.Value = value; }
        }
        
        public virtual Signal<SelectLevelCommand> SelectLevel
        {
            get { return _SelectLevel; }
            set { _SelectLevel = value;  }
        }
        
        public virtual Signal<IniitLevelEntryCommand> IniitLevelEntry
        {
            get { return _IniitLevelEntry; }
            set { _IniitLevelEntry = value;  }
        }
        
        public virtual Signal<UpdateLevelEntryCommand> UpdateLevelEntry
        {
            get { return _UpdateLevelEntry; }
            set { _UpdateLevelEntry = value;  }
        }
        
        public virtual Signal<PlayEffectCommand> PlayEffect
        {
            get { return _PlayEffect; }
            set { _PlayEffect = value;  }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Signals are assigned through the virtual setters, while the properties below are
            // assigned to fields directly. A subclass overriding a signal setter therefore sees
            // these assignments, but one overriding a property setter does not.
            SelectLevel = new Signal<SelectLevelCommand>(this);
            IniitLevelEntry = new Signal<IniitLevelEntryCommand>(this);
            UpdateLevelEntry = new Signal<UpdateLevelEntryCommand>(this);
            PlayEffect = new Signal<PlayEffectCommand>(this);
            // Each name string given here matches its wrapper and its Read/Write key, e.g.
            // "StarCount" for StarCount.
            _StageInfoProperty = new P<StageInfo>(this, "StageInfo");
            _StarCountProperty = new P<int>(this, "StarCount");
            _IsCanPlayProperty = new P<bool>(this, "IsCanPlay");
            // LevelStatus and LevelID are plain ints; nothing here limits their range.
            _LevelStatusProperty = new P<int>(this, "LevelStatus");
            _LevelIDProperty = new P<int>(this, "LevelID");
            _CanReceiveClickProperty = new P<bool>(this, "CanReceiveClick");
            _BoxStateProperty = new P<LevelEntryBoxState>(this, "BoxState");
            _IsBoxLevelProperty = new P<bool>(this, "IsBoxLevel");
        }
        
        /// <summary>
        /// The only command with data: the argument goes into SelectLevelCommand.Argument, and
        /// FillCommands lists StageInfo as this signal's parameter type to match.
        /// </summary>
        public virtual void ExecuteSelectLevel(StageInfo argument)
        {
            SelectLevel.OnNext(new SelectLevelCommand() { Argument = argument } );
        }

        /// <summary>
        /// Each call builds a new command with no fields set, as do UpdateLevelEntry and PlayEffect
        /// below.
        /// </summary>
        public virtual void ExecuteIniitLevelEntry()
        {
            IniitLevelEntry.OnNext(new IniitLevelEntryCommand() );
        }

        public virtual void ExecuteUpdateLevelEntry()
        {
            UpdateLevelEntry.OnNext(new UpdateLevelEntryCommand() );
        }

        public virtual void ExecutePlayEffect()
        {
            PlayEffect.OnNext(new PlayEffectCommand() );
        }

        /// <summary>
        /// Reads six values under the same keys Write uses; StageInfo and BoxState are skipped. For
        /// example, a level written with StarCount 3 reads back as 3 through
        /// DeserializeInt("StarCount").
        /// </summary>
        public override void Read(ISerializerStream stream) 
        {
            base.Read(stream);
            StarCount = stream.DeserializeInt("StarCount");
            IsCanPlay = stream.DeserializeBool("IsCanPlay");
            LevelStatus = stream.DeserializeInt("LevelStatus");
            LevelID = stream.DeserializeInt("LevelID");
            CanReceiveClick = stream.DeserializeBool("CanReceiveClick");
            IsBoxLevel = stream.DeserializeBool("IsBoxLevel");
        }

        /// <summary>
        /// Each key here pairs with one in Read, so adding or renaming a persisted value means
        /// changing both methods.
        /// </summary>
        public override void Write(ISerializerStream stream) 
        {
            base.Write(stream);
            stream.SerializeInt("StarCount", StarCount);
            stream.SerializeBool("IsCanPlay", IsCanPlay);
            stream.SerializeInt("LevelStatus", LevelStatus);
            stream.SerializeInt("LevelID", LevelID);
            stream.SerializeBool("CanReceiveClick", CanReceiveClick);
            stream.SerializeBool("IsBoxLevel", IsBoxLevel);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
			base.FillCommands(list);
			// Base commands come first, then this class's four in declaration order; the parameter
			// types mirror the Execute signatures.
			list.Add(new ViewModelCommandInfo("SelectLevel", SelectLevel){ParameterType = typeof(StageInfo)});
			list.Add(new ViewModelCommandInfo("IniitLevelEntry", IniitLevelEntry){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("UpdateLevelEntry", UpdateLevelEntry){ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("PlayEffect", PlayEffect){ParameterType = typeof(void)});
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
			base.FillProperties(list);
            // All eight properties are listed with the same four false flags, including StageInfo
            // and BoxState, which Read and Write leave out.
            list.Add(new ViewModelPropertyInfo(_StageInfoProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_StarCountProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_IsCanPlayProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_LevelStatusProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_LevelIDProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_CanReceiveClickProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_BoxStateProperty,false,false,false,false));
            list.Add(new ViewModelPropertyInfo(_IsBoxLevelProperty,false,false,false,false));
        }
        
    }
}
