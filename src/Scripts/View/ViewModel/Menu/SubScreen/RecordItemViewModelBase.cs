/*
 * View model for one record entry, holding seven observable P properties (Time, Praise, LevelName,
 * StageInfo, PlayFabID, ShowIndex, IsUsing) and two parameterless command signals,
 * InitRecordItemCmd and ClickRecordItemCmd. Bind creates every P and Signal, so the plain value
 * wrappers and the Execute methods need Bind to have run first. Read and Write round-trip six of
 * the values by string key, and StageInfo is not among them. FillCommands and FillProperties
 * report the signals and all seven properties to the framework by name. The record item controller
 * attaches handlers by setting each signal's Action.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class RecordItemViewModelBase : ViewModel {
        /// <summary>
        /// These backing fields for the observable properties stay null until Bind assigns them;
        /// the XProperty accessors below only get or swap these references.
        /// </summary>
        private P<int> _TimeProperty;
        
        private P<int> _PraiseProperty;
        
        private P<string> _LevelNameProperty;
        
        private P<StageInfo> _StageInfoProperty;
        
        private P<string> _PlayFabIDProperty;
        
        private P<int> _ShowIndexProperty;
        
        private P<bool> _IsUsingProperty;
        
        /// <summary>
        /// The command signals are likewise null until Bind runs; the controller base sets their
        /// Action to route commands to its handlers.
        /// </summary>
        private Signal<InitRecordItemCmdCommand> _InitRecordItemCmd;
        
        private Signal<ClickRecordItemCmdCommand> _ClickRecordItemCmd;

        public RecordItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// Setting TimeProperty replaces the whole P object, while the Time wrapper further down
        /// only changes the Value of whichever object is current.
        /// </summary>
        public virtual P<int> TimeProperty {
            get {
                return _TimeProperty;
            }
            set {
                _TimeProperty = value;
            }
        }

        public virtual P<int> PraiseProperty {
            get {
                return _PraiseProperty;
            }
            set {
                _PraiseProperty = value;
            }
        }

        public virtual P<string> LevelNameProperty {
            get {
                return _LevelNameProperty;
            }
            set {
                _LevelNameProperty = value;
            }
        }

        public virtual P<StageInfo> StageInfoProperty {
            get {
                return _StageInfoProperty;
            }
            set {
                _StageInfoProperty = value;
            }
        }

        public virtual P<string> PlayFabIDProperty {
            get {
                return _PlayFabIDProperty;
            }
            set {
                _PlayFabIDProperty = value;
            }
        }

        public virtual P<int> ShowIndexProperty {
            get {
                return _ShowIndexProperty;
            }
            set {
                _ShowIndexProperty = value;
            }
        }

        public virtual P<bool> IsUsingProperty {
            get {
                return _IsUsingProperty;
            }
            set {
                _IsUsingProperty = value;
            }
        }

        /// <summary>
        /// Each value wrapper reads or writes through its P object's Value, so an assignment lands
        /// in the observable property and not in a plain field.
        /// </summary>
        public virtual int Time {
            get {
                return TimeProperty.Value;
            }
            set {
                TimeProperty.Value = value;
            }
        }

        public virtual int Praise {
            get {
                return PraiseProperty.Value;
            }
            set {
                PraiseProperty.Value = value;
            }
        }

        public virtual string LevelName {
            get {
                return LevelNameProperty.Value;
            }
            set {
                LevelNameProperty.Value = value;
            }
        }

        /// <summary>
        /// StageInfo holds the stage whose UserStatInfoList and LevelNumber the record item
        /// controller reads; Read and Write skip it.
        /// </summary>
        public virtual StageInfo StageInfo {
            get {
                return StageInfoProperty.Value;
            }
            set {
                StageInfoProperty.Value = value;
            }
        }

        public virtual string PlayFabID {
            get {
                return PlayFabIDProperty.Value;
            }
            set {
                PlayFabIDProperty.Value = value;
            }
        }

        public virtual int ShowIndex {
            get {
                return ShowIndexProperty.Value;
            }
            set {
                ShowIndexProperty.Value = value;
            }
        }

        public virtual bool IsUsing {
            get {
                return IsUsingProperty.Value;
            }
            set {
                IsUsingProperty.Value = value;
            }
        }

        public virtual Signal<InitRecordItemCmdCommand> InitRecordItemCmd {
            get {
                return _InitRecordItemCmd;
            }
            set {
                _InitRecordItemCmd = value;
            }
        }

        public virtual Signal<ClickRecordItemCmdCommand> ClickRecordItemCmd {
            get {
                return _ClickRecordItemCmd;
            }
            set {
                _ClickRecordItemCmd = value;
            }
        }

        /// <summary>
        /// base.Bind runs before anything here. The signals get this view model as their owner, and
        /// each P gets this view model plus a name equal to its public property name and its
        /// serializer key.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.InitRecordItemCmd = new Signal<InitRecordItemCmdCommand>(this);
            this.ClickRecordItemCmd = new Signal<ClickRecordItemCmdCommand>(this);
            this._TimeProperty = new P<int>(this, "Time");
            this._PraiseProperty = new P<int>(this, "Praise");
            this._LevelNameProperty = new P<string>(this, "LevelName");
            this._StageInfoProperty = new P<StageInfo>(this, "StageInfo");
            this._PlayFabIDProperty = new P<string>(this, "PlayFabID");
            this._ShowIndexProperty = new P<int>(this, "ShowIndex");
            this._IsUsingProperty = new P<bool>(this, "IsUsing");
        }
        
        /// <summary>
        /// Emits a new command on the signal; the controller's handler gets the view model back
        /// from the command's Sender.
        /// </summary>
        public virtual void ExecuteInitRecordItemCmd() {
            InitRecordItemCmd.OnNext(new InitRecordItemCmdCommand());
        }
        
        public virtual void ExecuteClickRecordItemCmd() {
            ClickRecordItemCmd.OnNext(new ClickRecordItemCmdCommand());
        }

        /// <summary>
        /// The keys mirror Write one for one, so renaming a key on only one side breaks the round
        /// trip for that value.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Time = stream.DeserializeInt("Time");
            this.Praise = stream.DeserializeInt("Praise");
            this.LevelName = stream.DeserializeString("LevelName");
            this.PlayFabID = stream.DeserializeString("PlayFabID");
            this.ShowIndex = stream.DeserializeInt("ShowIndex");
            this.IsUsing = stream.DeserializeBool("IsUsing");
        }
        
        /// <summary>
        /// Writes six values under fixed string keys; StageInfo has no serializer call.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("Time", Time);
            stream.SerializeInt("Praise", Praise);
            stream.SerializeString("LevelName", LevelName);
            stream.SerializeString("PlayFabID", PlayFabID);
            stream.SerializeInt("ShowIndex", ShowIndex);
            stream.SerializeBool("IsUsing", IsUsing);
        }

        /// <summary>
        /// Both commands are listed with a void parameter type, which matches command classes that
        /// carry no payload.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("InitRecordItemCmd", this.InitRecordItemCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("ClickRecordItemCmd", this.ClickRecordItemCmd) {
                    ParameterType = typeof(void)
                });
        }

        /// <summary>
        /// All seven properties are listed here, StageInfo included, and each has its four flags
        /// set to false.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._TimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PraiseProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LevelNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._StageInfoProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlayFabIDProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ShowIndexProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsUsingProperty, false, false, false, false));
        }
    }
}
