/*
 * Holds the game HUD's state as eighteen named P holders and its actions as fourteen Signal
 * commands, all created in Bind. Each plain property reads or writes the Value of its holder, and
 * each Execute method wraps its argument in a new command object and passes it to the matching
 * signal's OnNext. Read and Write carry thirteen of the values by string keys, while FillCommands
 * and FillProperties list the commands with their parameter types and the holders with their
 * flags. Bind must run before any plain property, Execute method or Read call, because all of
 * these reach through fields that Bind assigns.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class GameHudScreenViewModelBase : MenuCommonScreenViewModel {
        /// <summary>
        /// Holders for the HUD values. Each is null until Bind creates it, and the plain properties
        /// further down reach through them, so reading StarCount or any sibling before Bind throws
        /// a NullReferenceException.
        /// </summary>
        private P<StepScreenViewModel> _StepScreenProperty;
        
        private P<int> _StarCountProperty;
        
        /// <summary>
        /// TargetPosition1 to TargetPosition3 are Vector3 values that Bind creates, but Read and
        /// Write skip them, so they are never saved or restored with the others.
        /// </summary>
        private P<Vector3> _TargetPosition1Property;
        
        private P<Vector3> _TargetPosition2Property;
        
        private P<Vector3> _TargetPosition3Property;
        
        /// <summary>
        /// GAType, GBType and GCType are three separate integers, each with its own holder and
        /// serializer key; nothing here ties them together or limits their range.
        /// </summary>
        private P<int> _GATypeProperty;
        
        private P<int> _GBTypeProperty;
        
        private P<int> _GCTypeProperty;
        
        private P<int> _RemainPhysicalCountProperty;
        
        /// <summary>
        /// GameHudScreenController's init fills HeartCount from UserCommonInfo.Physical.
        /// RemainPhysicalCount is a distinct holder and key, so setting one never changes the
        /// other.
        /// </summary>
        private P<int> _HeartCountProperty;
        
        private P<MainObjectSkillType> _SkillTypeProperty;
        
        /// <summary>
        /// Filled by the controller's init with the seconds left of the infinite lives prop. The
        /// controller's replay recomputes those seconds itself and does not read this value, so a
        /// stale copy here does not change what a replay costs.
        /// </summary>
        private P<int> _GBRemainTimeProperty;
        
        private P<bool> _IsTutorialLevelProperty;
        
        private P<int> _LevelProgressProperty;
        
        private P<bool> _ShowLevelProgressProperty;
        
        private P<bool> _HaveTutorialBoxProperty;
        
        private P<bool> _ShowPauseButtonProperty;
        
        private P<string> _TiiDescribeProperty;
        
        /// <summary>
        /// Command channels. Like the holders, they stay null until Bind, and each Execute method
        /// below calls OnNext on one of them without a null check.
        /// </summary>
        private Signal<GameHudReplayCmdCommand> _GameHudReplayCmd;
        
        private Signal<GameHudPauseCmdCommand> _GameHudPauseCmd;
        
        private Signal<GameHudRefreshCmdCommand> _GameHudRefreshCmd;
        
        private Signal<GameHudClickStepCmdCommand> _GameHudClickStepCmd;
        
        private Signal<FlyStarCmdCommand> _FlyStarCmd;
        
        private Signal<ShowTiiTextCommand> _ShowTiiText;
        
        private Signal<ShowReplayButtonCommand> _ShowReplayButton;
        
        private Signal<SetTiiTextCommand> _SetTiiText;
        
        private Signal<ShowGameTipCmdCommand> _ShowGameTipCmd;
        
        private Signal<InitFromGameControllerCmdCommand> _InitFromGameControllerCmd;
        
        private Signal<TutorialSwitchLevelCmdCommand> _TutorialSwitchLevelCmd;
        
        private Signal<FlyBoxAtTutorialCmdCommand> _FlyBoxAtTutorialCmd;
        
        private Signal<DeleteCloneBoxCmdCommand> _DeleteCloneBoxCmd;
        
        private Signal<PlayTutorialRerecordCmdCommand> _PlayTutorialRerecordCmd;

        /// <summary>
        /// Only passes the aggregator to the base; no holder or signal exists until Bind runs.
        /// </summary>
        public GameHudScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// The holder accessors are virtual and swap the whole holder. Bind writes the backing
        /// fields directly, so an override of one of these setters is not called during Bind.
        /// </summary>
        public virtual P<StepScreenViewModel> StepScreenProperty {
            get {
                return _StepScreenProperty;
            }
            set {
                _StepScreenProperty = value;
            }
        }

        /// <summary>
        /// An integer with no clamp here; any value set is stored and written as given.
        /// </summary>
        public virtual P<int> StarCountProperty {
            get {
                return _StarCountProperty;
            }
            set {
                _StarCountProperty = value;
            }
        }

        public virtual P<Vector3> TargetPosition1Property {
            get {
                return _TargetPosition1Property;
            }
            set {
                _TargetPosition1Property = value;
            }
        }

        public virtual P<Vector3> TargetPosition2Property {
            get {
                return _TargetPosition2Property;
            }
            set {
                _TargetPosition2Property = value;
            }
        }

        public virtual P<Vector3> TargetPosition3Property {
            get {
                return _TargetPosition3Property;
            }
            set {
                _TargetPosition3Property = value;
            }
        }

        public virtual P<int> GATypeProperty {
            get {
                return _GATypeProperty;
            }
            set {
                _GATypeProperty = value;
            }
        }

        public virtual P<int> GBTypeProperty {
            get {
                return _GBTypeProperty;
            }
            set {
                _GBTypeProperty = value;
            }
        }

        public virtual P<int> GCTypeProperty {
            get {
                return _GCTypeProperty;
            }
            set {
                _GCTypeProperty = value;
            }
        }

        public virtual P<int> RemainPhysicalCountProperty {
            get {
                return _RemainPhysicalCountProperty;
            }
            set {
                _RemainPhysicalCountProperty = value;
            }
        }

        public virtual P<int> HeartCountProperty {
            get {
                return _HeartCountProperty;
            }
            set {
                _HeartCountProperty = value;
            }
        }

        public virtual P<MainObjectSkillType> SkillTypeProperty {
            get {
                return _SkillTypeProperty;
            }
            set {
                _SkillTypeProperty = value;
            }
        }

        public virtual P<int> GBRemainTimeProperty {
            get {
                return _GBRemainTimeProperty;
            }
            set {
                _GBRemainTimeProperty = value;
            }
        }

        /// <summary>
        /// The controller's init copies the game's IsTutorialLevel here. Its replay, though, checks
        /// the game object's flag, not this copy, when deciding whether a replay costs a life.
        /// </summary>
        public virtual P<bool> IsTutorialLevelProperty {
            get {
                return _IsTutorialLevelProperty;
            }
            set {
                _IsTutorialLevelProperty = value;
            }
        }

        /// <summary>
        /// LevelProgress is serialized, but the controller's init does not set it; it sets only
        /// ShowLevelProgress.
        /// </summary>
        public virtual P<int> LevelProgressProperty {
            get {
                return _LevelProgressProperty;
            }
            set {
                _LevelProgressProperty = value;
            }
        }

        /// <summary>
        /// The controller's init sets ShowLevelProgress to IsPreTutorialLevel and ShowPauseButton
        /// to its negation, so after init exactly one is true. For example, a pre-tutorial level
        /// shows progress and hides pause.
        /// </summary>
        public virtual P<bool> ShowLevelProgressProperty {
            get {
                return _ShowLevelProgressProperty;
            }
            set {
                _ShowLevelProgressProperty = value;
            }
        }

        /// <summary>
        /// Set by the controller's init to true only when the level is pre-tutorial and
        /// TutorialTC.My.IsAlreadyGet() returns false, otherwise to false.
        /// </summary>
        public virtual P<bool> HaveTutorialBoxProperty {
            get {
                return _HaveTutorialBoxProperty;
            }
            set {
                _HaveTutorialBoxProperty = value;
            }
        }

        public virtual P<bool> ShowPauseButtonProperty {
            get {
                return _ShowPauseButtonProperty;
            }
            set {
                _ShowPauseButtonProperty = value;
            }
        }

        /// <summary>
        /// TiiDescribe is the only string holder, so Read and Write carry it with DeserializeString
        /// and SerializeString instead of the int or bool calls.
        /// </summary>
        public virtual P<string> TiiDescribeProperty {
            get {
                return _TiiDescribeProperty;
            }
            set {
                _TiiDescribeProperty = value;
            }
        }

        /// <summary>
        /// Each plain property forwards to Value on the holder its field holds at that moment.
        /// After a holder setter swaps the holder, these read and write the new one.
        /// </summary>
        public virtual StepScreenViewModel StepScreen {
            get {
                return StepScreenProperty.Value;
            }
            set {
                StepScreenProperty.Value = value;
            }
        }

        public virtual int StarCount {
            get {
                return StarCountProperty.Value;
            }
            set {
                StarCountProperty.Value = value;
            }
        }

        public virtual Vector3 TargetPosition1 {
            get {
                return TargetPosition1Property.Value;
            }
            set {
                TargetPosition1Property.Value = value;
            }
        }

        public virtual Vector3 TargetPosition2 {
            get {
                return TargetPosition2Property.Value;
            }
            set {
                TargetPosition2Property.Value = value;
            }
        }

        public virtual Vector3 TargetPosition3 {
            get {
                return TargetPosition3Property.Value;
            }
            set {
                TargetPosition3Property.Value = value;
            }
        }

        public virtual int GAType {
            get {
                return GATypeProperty.Value;
            }
            set {
                GATypeProperty.Value = value;
            }
        }

        public virtual int GBType {
            get {
                return GBTypeProperty.Value;
            }
            set {
                GBTypeProperty.Value = value;
            }
        }

        public virtual int GCType {
            get {
                return GCTypeProperty.Value;
            }
            set {
                GCTypeProperty.Value = value;
            }
        }

        public virtual int RemainPhysicalCount {
            get {
                return RemainPhysicalCountProperty.Value;
            }
            set {
                RemainPhysicalCountProperty.Value = value;
            }
        }

        public virtual int HeartCount {
            get {
                return HeartCountProperty.Value;
            }
            set {
                HeartCountProperty.Value = value;
            }
        }

        /// <summary>
        /// Like StepScreen and the three target positions, SkillType is left out of Read and Write.
        /// It is also the only holder whose third FillProperties flag is true.
        /// </summary>
        public virtual MainObjectSkillType SkillType {
            get {
                return SkillTypeProperty.Value;
            }
            set {
                SkillTypeProperty.Value = value;
            }
        }

        public virtual int GBRemainTime {
            get {
                return GBRemainTimeProperty.Value;
            }
            set {
                GBRemainTimeProperty.Value = value;
            }
        }

        public virtual bool IsTutorialLevel {
            get {
                return IsTutorialLevelProperty.Value;
            }
            set {
                IsTutorialLevelProperty.Value = value;
            }
        }

        public virtual int LevelProgress {
            get {
                return LevelProgressProperty.Value;
            }
            set {
                LevelProgressProperty.Value = value;
            }
        }

        public virtual bool ShowLevelProgress {
            get {
                return ShowLevelProgressProperty.Value;
            }
            set {
                ShowLevelProgressProperty.Value = value;
            }
        }

        public virtual bool HaveTutorialBox {
            get {
                return HaveTutorialBoxProperty.Value;
            }
            set {
                HaveTutorialBoxProperty.Value = value;
            }
        }

        public virtual bool ShowPauseButton {
            get {
                return ShowPauseButtonProperty.Value;
            }
            set {
                ShowPauseButtonProperty.Value = value;
            }
        }

        public virtual string TiiDescribe {
            get {
                return TiiDescribeProperty.Value;
            }
            set {
                TiiDescribeProperty.Value = value;
            }
        }

        /// <summary>
        /// Signal accessors, virtual like the holder accessors. Bind assigns through these setters,
        /// so an override here does run during Bind, unlike the holder setters.
        /// </summary>
        public virtual Signal<GameHudReplayCmdCommand> GameHudReplayCmd {
            get {
                return _GameHudReplayCmd;
            }
            set {
                _GameHudReplayCmd = value;
            }
        }

        public virtual Signal<GameHudPauseCmdCommand> GameHudPauseCmd {
            get {
                return _GameHudPauseCmd;
            }
            set {
                _GameHudPauseCmd = value;
            }
        }

        public virtual Signal<GameHudRefreshCmdCommand> GameHudRefreshCmd {
            get {
                return _GameHudRefreshCmd;
            }
            set {
                _GameHudRefreshCmd = value;
            }
        }

        public virtual Signal<GameHudClickStepCmdCommand> GameHudClickStepCmd {
            get {
                return _GameHudClickStepCmd;
            }
            set {
                _GameHudClickStepCmd = value;
            }
        }

        public virtual Signal<FlyStarCmdCommand> FlyStarCmd {
            get {
                return _FlyStarCmd;
            }
            set {
                _FlyStarCmd = value;
            }
        }

        public virtual Signal<ShowTiiTextCommand> ShowTiiText {
            get {
                return _ShowTiiText;
            }
            set {
                _ShowTiiText = value;
            }
        }

        public virtual Signal<ShowReplayButtonCommand> ShowReplayButton {
            get {
                return _ShowReplayButton;
            }
            set {
                _ShowReplayButton = value;
            }
        }

        public virtual Signal<SetTiiTextCommand> SetTiiText {
            get {
                return _SetTiiText;
            }
            set {
                _SetTiiText = value;
            }
        }

        public virtual Signal<ShowGameTipCmdCommand> ShowGameTipCmd {
            get {
                return _ShowGameTipCmd;
            }
            set {
                _ShowGameTipCmd = value;
            }
        }

        public virtual Signal<InitFromGameControllerCmdCommand> InitFromGameControllerCmd {
            get {
                return _InitFromGameControllerCmd;
            }
            set {
                _InitFromGameControllerCmd = value;
            }
        }

        public virtual Signal<TutorialSwitchLevelCmdCommand> TutorialSwitchLevelCmd {
            get {
                return _TutorialSwitchLevelCmd;
            }
            set {
                _TutorialSwitchLevelCmd = value;
            }
        }

        public virtual Signal<FlyBoxAtTutorialCmdCommand> FlyBoxAtTutorialCmd {
            get {
                return _FlyBoxAtTutorialCmd;
            }
            set {
                _FlyBoxAtTutorialCmd = value;
            }
        }

        public virtual Signal<DeleteCloneBoxCmdCommand> DeleteCloneBoxCmd {
            get {
                return _DeleteCloneBoxCmd;
            }
            set {
                _DeleteCloneBoxCmd = value;
            }
        }

        public virtual Signal<PlayTutorialRerecordCmdCommand> PlayTutorialRerecordCmd {
            get {
                return _PlayTutorialRerecordCmd;
            }
            set {
                _PlayTutorialRerecordCmd = value;
            }
        }

        /// <summary>
        /// Calls the base Bind first, then builds the fourteen signals and the eighteen holders. A
        /// second call replaces every one with a new instance, and anything kept from the first
        /// call stays on the old ones.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.GameHudReplayCmd = new Signal<GameHudReplayCmdCommand>(this);
            this.GameHudPauseCmd = new Signal<GameHudPauseCmdCommand>(this);
            this.GameHudRefreshCmd = new Signal<GameHudRefreshCmdCommand>(this);
            this.GameHudClickStepCmd = new Signal<GameHudClickStepCmdCommand>(this);
            this.FlyStarCmd = new Signal<FlyStarCmdCommand>(this);
            this.ShowTiiText = new Signal<ShowTiiTextCommand>(this);
            this.ShowReplayButton = new Signal<ShowReplayButtonCommand>(this);
            this.SetTiiText = new Signal<SetTiiTextCommand>(this);
            this.ShowGameTipCmd = new Signal<ShowGameTipCmdCommand>(this);
            this.InitFromGameControllerCmd = new Signal<InitFromGameControllerCmdCommand>(this);
            this.TutorialSwitchLevelCmd = new Signal<TutorialSwitchLevelCmdCommand>(this);
            this.FlyBoxAtTutorialCmd = new Signal<FlyBoxAtTutorialCmdCommand>(this);
            this.DeleteCloneBoxCmd = new Signal<DeleteCloneBoxCmdCommand>(this);
            this.PlayTutorialRerecordCmd = new Signal<PlayTutorialRerecordCmdCommand>(this);
            // Each holder gets its property's name as a string. The same text is the Read and
            // Write key for the serialized ones, but nothing links the literals, so a rename must
            // change each one.
            this._StepScreenProperty = new P<StepScreenViewModel>(this, "StepScreen");
            this._StarCountProperty = new P<int>(this, "StarCount");
            this._TargetPosition1Property = new P<Vector3>(this, "TargetPosition1");
            this._TargetPosition2Property = new P<Vector3>(this, "TargetPosition2");
            this._TargetPosition3Property = new P<Vector3>(this, "TargetPosition3");
            this._GATypeProperty = new P<int>(this, "GAType");
            this._GBTypeProperty = new P<int>(this, "GBType");
            this._GCTypeProperty = new P<int>(this, "GCType");
            this._RemainPhysicalCountProperty = new P<int>(this, "RemainPhysicalCount");
            this._HeartCountProperty = new P<int>(this, "HeartCount");
            this._SkillTypeProperty = new P<MainObjectSkillType>(this, "SkillType");
            this._GBRemainTimeProperty = new P<int>(this, "GBRemainTime");
            this._IsTutorialLevelProperty = new P<bool>(this, "IsTutorialLevel");
            this._LevelProgressProperty = new P<int>(this, "LevelProgress");
            this._ShowLevelProgressProperty = new P<bool>(this, "ShowLevelProgress");
            this._HaveTutorialBoxProperty = new P<bool>(this, "HaveTutorialBox");
            this._ShowPauseButtonProperty = new P<bool>(this, "ShowPauseButton");
            this._TiiDescribeProperty = new P<string>(this, "TiiDescribe");
        }
        
        /// <summary>
        /// Wraps the Action as the Argument of a new command. The controller method of the same
        /// name calls its Action, when not null, only after ExecuteRestartGame; it skips the call
        /// when no life is left and the lives screen opens instead.
        /// </summary>
        public virtual void ExecuteGameHudReplayCmd(System.Action argument) {
            GameHudReplayCmd.OnNext(new GameHudReplayCmdCommand() { Argument = argument });
        }
        
        /// <summary>
        /// The controller method of the same name requests the pause screen, then publishes
        /// RequestPauseGameCommand.
        /// </summary>
        public virtual void ExecuteGameHudPauseCmd() {
            GameHudPauseCmd.OnNext(new GameHudPauseCmdCommand());
        }
        
        /// <summary>
        /// Each Execute method builds a new command object per call, so nothing carries over
        /// between calls. Before Bind the signal is null, and OnNext throws.
        /// </summary>
        public virtual void ExecuteGameHudRefreshCmd() {
            GameHudRefreshCmd.OnNext(new GameHudRefreshCmdCommand());
        }
        
        public virtual void ExecuteGameHudClickStepCmd() {
            GameHudClickStepCmd.OnNext(new GameHudClickStepCmdCommand());
        }
        
        public virtual void ExecuteFlyStarCmd() {
            FlyStarCmd.OnNext(new FlyStarCmdCommand());
        }
        
        /// <summary>
        /// The bool, string, GameTipInfo and int variants put their argument into the command's
        /// Argument unchanged, with no check on its value.
        /// </summary>
        public virtual void ExecuteShowTiiText(bool argument) {
            ShowTiiText.OnNext(new ShowTiiTextCommand() { Argument = argument });
        }
        
        public virtual void ExecuteShowReplayButton(bool argument) {
            ShowReplayButton.OnNext(new ShowReplayButtonCommand() { Argument = argument });
        }
        
        public virtual void ExecuteSetTiiText(string argument) {
            SetTiiText.OnNext(new SetTiiTextCommand() { Argument = argument });
        }
        
        public virtual void ExecuteShowGameTipCmd(GameTipInfo argument) {
            ShowGameTipCmd.OnNext(new ShowGameTipCmdCommand() { Argument = argument });
        }
        
        /// <summary>
        /// The controller's InitFromGameControllerCmd reads GameController.GetGame() and
        /// DataService to fill IsTutorialLevel, ShowPauseButton, ShowLevelProgress,
        /// HaveTutorialBox, GBRemainTime and HeartCount. The controller's RefreshScreenCmd also
        /// runs it.
        /// </summary>
        public virtual void ExecuteInitFromGameControllerCmd() {
            InitFromGameControllerCmd.OnNext(new InitFromGameControllerCmdCommand());
        }
        
        /// <summary>
        /// Carries an int Argument; FillCommands records the parameter type as int to match.
        /// </summary>
        public virtual void ExecuteTutorialSwitchLevelCmd(int argument) {
            TutorialSwitchLevelCmd.OnNext(new TutorialSwitchLevelCmdCommand() { Argument = argument });
        }
        
        public virtual void ExecuteFlyBoxAtTutorialCmd() {
            FlyBoxAtTutorialCmd.OnNext(new FlyBoxAtTutorialCmdCommand());
        }
        
        public virtual void ExecuteDeleteCloneBoxCmd() {
            DeleteCloneBoxCmd.OnNext(new DeleteCloneBoxCmdCommand());
        }
        
        /// <summary>
        /// The controller method of the same name sets the record HUD's LevelNum, requests that
        /// screen and calls ExecuteReplayMode(false). It then publishes RP_PlayForTutorial, with
        /// the asset bundle id tutorialstagereplay only on a pre-tutorial level.
        /// </summary>
        public virtual void ExecutePlayTutorialRerecordCmd() {
            PlayTutorialRerecordCmd.OnNext(new PlayTutorialRerecordCmdCommand());
        }

        /// <summary>
        /// Runs the base Read first, then sets thirteen values through the plain properties, so
        /// Bind must have run. StepScreen, the target positions and SkillType are not read and keep
        /// their current values.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.StarCount = stream.DeserializeInt("StarCount");
            this.GAType = stream.DeserializeInt("GAType");
            this.GBType = stream.DeserializeInt("GBType");
            this.GCType = stream.DeserializeInt("GCType");
            this.RemainPhysicalCount = stream.DeserializeInt("RemainPhysicalCount");
            this.HeartCount = stream.DeserializeInt("HeartCount");
            this.GBRemainTime = stream.DeserializeInt("GBRemainTime");
            this.IsTutorialLevel = stream.DeserializeBool("IsTutorialLevel");
            this.LevelProgress = stream.DeserializeInt("LevelProgress");
            this.ShowLevelProgress = stream.DeserializeBool("ShowLevelProgress");
            this.HaveTutorialBox = stream.DeserializeBool("HaveTutorialBox");
            this.ShowPauseButton = stream.DeserializeBool("ShowPauseButton");
            this.TiiDescribe = stream.DeserializeString("TiiDescribe");
        }
        
        /// <summary>
        /// Mirrors Read key for key and type for type. A value written with SerializeInt must be
        /// read with DeserializeInt under the same key to round-trip.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            // The base's values are written first, in the same order in which Read restores them.
            base.Write(stream);
            stream.SerializeInt("StarCount", StarCount);
            stream.SerializeInt("GAType", GAType);
            stream.SerializeInt("GBType", GBType);
            stream.SerializeInt("GCType", GCType);
            stream.SerializeInt("RemainPhysicalCount", RemainPhysicalCount);
            stream.SerializeInt("HeartCount", HeartCount);
            stream.SerializeInt("GBRemainTime", GBRemainTime);
            stream.SerializeBool("IsTutorialLevel", IsTutorialLevel);
            stream.SerializeInt("LevelProgress", LevelProgress);
            stream.SerializeBool("ShowLevelProgress", ShowLevelProgress);
            stream.SerializeBool("HaveTutorialBox", HaveTutorialBox);
            stream.SerializeBool("ShowPauseButton", ShowPauseButton);
            stream.SerializeString("TiiDescribe", TiiDescribe);
        }

        /// <summary>
        /// Lists the fourteen signals by name. Each ParameterType matches the argument type of its
        /// Execute method, with void for those taking none, so changing an Execute argument type
        /// leaves its entry out of step until it is edited too.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // The only entry whose parameter is a delegate type, System.Action.
            list.Add(new ViewModelCommandInfo("GameHudReplayCmd", this.GameHudReplayCmd) {
                    ParameterType = typeof(System.Action)
                });
            list.Add(new ViewModelCommandInfo("GameHudPauseCmd", this.GameHudPauseCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("GameHudRefreshCmd", this.GameHudRefreshCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("GameHudClickStepCmd", this.GameHudClickStepCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("FlyStarCmd", this.FlyStarCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("ShowTiiText", this.ShowTiiText) {
                    ParameterType = typeof(bool)
                });
            list.Add(new ViewModelCommandInfo("ShowReplayButton", this.ShowReplayButton) {
                    ParameterType = typeof(bool)
                });
            list.Add(new ViewModelCommandInfo("SetTiiText", this.SetTiiText) {
                    ParameterType = typeof(string)
                });
            list.Add(new ViewModelCommandInfo("ShowGameTipCmd", this.ShowGameTipCmd) {
                    ParameterType = typeof(GameTipInfo)
                });
            list.Add(new ViewModelCommandInfo("InitFromGameControllerCmd", this.InitFromGameControllerCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("TutorialSwitchLevelCmd", this.TutorialSwitchLevelCmd) {
                    ParameterType = typeof(int)
                });
            list.Add(new ViewModelCommandInfo("FlyBoxAtTutorialCmd", this.FlyBoxAtTutorialCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("DeleteCloneBoxCmd", this.DeleteCloneBoxCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("PlayTutorialRerecordCmd", this.PlayTutorialRerecordCmd) {
                    ParameterType = typeof(void)
                });
        }

        /// <summary>
        /// Lists all eighteen holders in declaration order, unlike Read and Write, which skip five.
        /// Every entry passes four false flags except SkillType's.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._StepScreenProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._StarCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TargetPosition1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TargetPosition2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TargetPosition3Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GATypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GBTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GCTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._RemainPhysicalCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._HeartCountProperty, false, false, false, false));
            // The third flag is true only here, for the MainObjectSkillType holder. Every other
            // entry, StepScreen included, passes false for all four.
            list.Add(new ViewModelPropertyInfo(this._SkillTypeProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(this._GBRemainTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsTutorialLevelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LevelProgressProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ShowLevelProgressProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._HaveTutorialBoxProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ShowPauseButtonProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TiiDescribeProperty, false, false, false, false));
        }
    }
}
