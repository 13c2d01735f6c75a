/*
 * Defines the base view models for a level-select screen and for a map root that holds a list of
 * screens. Each base keeps reactive values in P<T> fields, lists in ModelCollection<T> fields and
 * commands in Signal<T> fields. All of these are null until Bind() creates them, so Bind() must
 * run before any value accessor, Execute method, Read or Write is used. Each Execute method builds
 * a command object, copies in the argument where there is one, and pushes it through its signal.
 * Read and Write walk the same keys in the same order. FillCommands and FillProperties append the
 * same members as metadata after the base class's entries.
 */
namespace RenleDor.AEX {
    using System;
    
    
    /// <summary>
    /// Level-select screen state: the current stage number, three stage view-model slots, character
    /// animation, position and skin, three lists, and fifteen signals.
    /// </summary>
    public class LevelSelectScreenViewModelBase : MapCommonScreenViewModel {
        /// <summary>
        /// Backing fields for the single reactive values. Each is null until Bind() assigns a new
        /// P&lt;T&gt; named after its plain accessor, and the public setters below can replace it
        /// outright.
        /// </summary>
        private uFrame.MVVM.P<int> _CurrentStageProperty;
        private uFrame.MVVM.P<StageContentViewModel> _NextStageViewModelProperty;
        private uFrame.MVVM.P<StageContentViewModel> _PrevStageViewModelProperty;
        private uFrame.MVVM.P<StageContentViewModel> _CurrentStageViewModelProperty;
        private uFrame.MVVM.P<bool> _IsCharacterAnimPlayProperty;
        private uFrame.MVVM.P<UnityEngine.Vector3> _CharacterPositionProperty;
        private uFrame.MVVM.P<int> _CharacterSkinIdProperty;
        /// <summary>
        /// Backing fields for the three reactive lists. Bind() creates them empty, and Read refills
        /// them only on deep streams.
        /// </summary>
        private uFrame.MVVM.ModelCollection<StageContentViewModel> _StageContents;
        private uFrame.MVVM.ModelCollection<LevelEntryViewModel> _CurrentUseLevelEntryArray;
        private uFrame.MVVM.ModelCollection<StageSkinItemViewModel> _StageSkinItemCollection;
        /// <summary>
        /// One signal per Execute method below. Each is null until Bind() assigns it, so an Execute
        /// call made before Bind() throws NullReferenceException.
        /// </summary>
        private uFrame.MVVM.Signal<AddNextStageCommand> _AddNextStage;
        private uFrame.MVVM.Signal<AddPrevStageCommand> _AddPrevStage;
        private uFrame.MVVM.Signal<AddCurrentStageCommand> _AddCurrentStage;
        private uFrame.MVVM.Signal<AddAllStageCommand> _AddAllStage;
        private uFrame.MVVM.Signal<UpdateAllStageCommand> _UpdateAllStage;
        private uFrame.MVVM.Signal<UpdateCharacterPositionCommand> _UpdateCharacterPosition;
        private uFrame.MVVM.Signal<GetCurrentLevelPositionCommand> _GetCurrentLevelPosition;
        private uFrame.MVVM.Signal<ResetLevelSelectScreenCmdCommand> _ResetLevelSelectScreenCmd;
        private uFrame.MVVM.Signal<ShowExploreEffectCmdCommand> _ShowExploreEffectCmd;
        private uFrame.MVVM.Signal<SetCurrentMapCommand> _SetCurrentMap;
        private uFrame.MVVM.Signal<UpdateAllStageSkinItemCommand> _UpdateAllStageSkinItem;
        private uFrame.MVVM.Signal<ShowOpenNewStageEffectCmdCommand> _ShowOpenNewStageEffectCmd;
        private uFrame.MVVM.Signal<ShowStageSkinFlyEffectCommand> _ShowStageSkinFlyEffect;
        private uFrame.MVVM.Signal<EnterStoryCmdCommand> _EnterStoryCmd;
        private uFrame.MVVM.Signal<EnterTutorialCmdCommand> _EnterTutorialCmd;
        
        /// <summary>
        /// Only forwards the aggregator to the base. No P, collection or signal is created here;
        /// that waits for Bind().
        /// </summary>
        public LevelSelectScreenViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Accessors of this kind hand out the reactive wrapper itself. Assigning one swaps the
        /// whole object, so anything that subscribed to the old wrapper keeps watching it and does
        /// not see later changes.
        /// </summary>
        public virtual uFrame.MVVM.P<int> CurrentStageProperty {
            get {
                return this._CurrentStageProperty;
            }
            set {
                this._CurrentStageProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<StageContentViewModel> NextStageViewModelProperty {
            get {
                return this._NextStageViewModelProperty;
            }
            set {
                this._NextStageViewModelProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<StageContentViewModel> PrevStageViewModelProperty {
            get {
                return this._PrevStageViewModelProperty;
            }
            set {
                this._PrevStageViewModelProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<StageContentViewModel> CurrentStageViewModelProperty {
            get {
                return this._CurrentStageViewModelProperty;
            }
            set {
                this._CurrentStageViewModelProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<bool> IsCharacterAnimPlayProperty {
            get {
                return this._IsCharacterAnimPlayProperty;
            }
            set {
                this._IsCharacterAnimPlayProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<UnityEngine.Vector3> CharacterPositionProperty {
            get {
                return this._CharacterPositionProperty;
            }
            set {
                this._CharacterPositionProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> CharacterSkinIdProperty {
            get {
                return this._CharacterSkinIdProperty;
            }
            set {
                this._CharacterSkinIdProperty = value;
            }
        }
        
        /// <summary>
        /// Plain value accessors go through the wrapper's Value. Reading or writing one before
        /// Bind(), or after a wrapper was set to null, throws NullReferenceException. For example,
        /// setting CurrentStage = 2 stores 2 in _CurrentStageProperty.Value.
        /// </summary>
        public virtual int CurrentStage {
            get {
                return this.CurrentStageProperty.Value;
            }
            set {
                this.CurrentStageProperty.Value = value;
            }
        }
        
        public virtual StageContentViewModel NextStageViewModel {
            get {
                return this.NextStageViewModelProperty.Value;
            }
            set {
                this.NextStageViewModelProperty.Value = value;
            }
        }
        
        public virtual StageContentViewModel PrevStageViewModel {
            get {
                return this.PrevStageViewModelProperty.Value;
            }
            set {
                this.PrevStageViewModelProperty.Value = value;
            }
        }
        
        public virtual StageContentViewModel CurrentStageViewModel {
            get {
                return this.CurrentStageViewModelProperty.Value;
            }
            set {
                this.CurrentStageViewModelProperty.Value = value;
            }
        }
        
        public virtual bool IsCharacterAnimPlay {
            get {
                return this.IsCharacterAnimPlayProperty.Value;
            }
            set {
                this.IsCharacterAnimPlayProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Vector3 CharacterPosition {
            get {
                return this.CharacterPositionProperty.Value;
            }
            set {
                this.CharacterPositionProperty.Value = value;
            }
        }
        
        public virtual int CharacterSkinId {
            get {
                return this.CharacterSkinIdProperty.Value;
            }
            set {
                this.CharacterSkinIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Collection accessors return the list objects themselves. Setting one replaces the list
        /// that Read clears and refills and that FillProperties reports.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<StageContentViewModel> StageContents {
            get {
                return this._StageContents;
            }
            set {
                this._StageContents = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<LevelEntryViewModel> CurrentUseLevelEntryArray {
            get {
                return this._CurrentUseLevelEntryArray;
            }
            set {
                this._CurrentUseLevelEntryArray = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<StageSkinItemViewModel> StageSkinItemCollection {
            get {
                return this._StageSkinItemCollection;
            }
            set {
                this._StageSkinItemCollection = value;
            }
        }
        
        /// <summary>
        /// Signal accessors. The Execute methods read the signal through these virtual getters, so
        /// an override here changes which signal an Execute call pushes to.
        /// </summary>
        public virtual uFrame.MVVM.Signal<AddNextStageCommand> AddNextStage {
            get {
                return this._AddNextStage;
            }
            set {
                this._AddNextStage = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<AddPrevStageCommand> AddPrevStage {
            get {
                return this._AddPrevStage;
            }
            set {
                this._AddPrevStage = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<AddCurrentStageCommand> AddCurrentStage {
            get {
                return this._AddCurrentStage;
            }
            set {
                this._AddCurrentStage = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<AddAllStageCommand> AddAllStage {
            get {
                return this._AddAllStage;
            }
            set {
                this._AddAllStage = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<UpdateAllStageCommand> UpdateAllStage {
            get {
                return this._UpdateAllStage;
            }
            set {
                this._UpdateAllStage = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<UpdateCharacterPositionCommand> UpdateCharacterPosition {
            get {
                return this._UpdateCharacterPosition;
            }
            set {
                this._UpdateCharacterPosition = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<GetCurrentLevelPositionCommand> GetCurrentLevelPosition {
            get {
                return this._GetCurrentLevelPosition;
            }
            set {
                this._GetCurrentLevelPosition = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ResetLevelSelectScreenCmdCommand> ResetLevelSelectScreenCmd {
            get {
                return this._ResetLevelSelectScreenCmd;
            }
            set {
                this._ResetLevelSelectScreenCmd = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ShowExploreEffectCmdCommand> ShowExploreEffectCmd {
            get {
                return this._ShowExploreEffectCmd;
            }
            set {
                this._ShowExploreEffectCmd = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SetCurrentMapCommand> SetCurrentMap {
            get {
                return this._SetCurrentMap;
            }
            set {
                this._SetCurrentMap = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<UpdateAllStageSkinItemCommand> UpdateAllStageSkinItem {
            get {
                return this._UpdateAllStageSkinItem;
            }
            set {
                this._UpdateAllStageSkinItem = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ShowOpenNewStageEffectCmdCommand> ShowOpenNewStageEffectCmd {
            get {
                return this._ShowOpenNewStageEffectCmd;
            }
            set {
                this._ShowOpenNewStageEffectCmd = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<ShowStageSkinFlyEffectCommand> ShowStageSkinFlyEffect {
            get {
                return this._ShowStageSkinFlyEffect;
            }
            set {
                this._ShowStageSkinFlyEffect = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<EnterStoryCmdCommand> EnterStoryCmd {
            get {
                return this._EnterStoryCmd;
            }
            set {
                this._EnterStoryCmd = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<EnterTutorialCmdCommand> EnterTutorialCmd {
            get {
                return this._EnterTutorialCmd;
            }
            set {
                this._EnterTutorialCmd = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind() first so the inherited members exist, then creates every signal and
        /// then every value and list of this class. Calling Bind() again replaces each one with a
        /// fresh, empty instance.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Every signal is created with this view model as its owner.
            this.AddNextStage = new uFrame.MVVM.Signal<AddNextStageCommand>(this);
            this.AddPrevStage = new uFrame.MVVM.Signal<AddPrevStageCommand>(this);
            this.AddCurrentStage = new uFrame.MVVM.Signal<AddCurrentStageCommand>(this);
            this.AddAllStage = new uFrame.MVVM.Signal<AddAllStageCommand>(this);
            this.UpdateAllStage = new uFrame.MVVM.Signal<UpdateAllStageCommand>(this);
            this.UpdateCharacterPosition = new uFrame.MVVM.Signal<UpdateCharacterPositionCommand>(this);
            this.GetCurrentLevelPosition = new uFrame.MVVM.Signal<GetCurrentLevelPositionCommand>(this);
            this.ResetLevelSelectScreenCmd = new uFrame.MVVM.Signal<ResetLevelSelectScreenCmdCommand>(this);
            this.ShowExploreEffectCmd = new uFrame.MVVM.Signal<ShowExploreEffectCmdCommand>(this);
            this.SetCurrentMap = new uFrame.MVVM.Signal<SetCurrentMapCommand>(this);
            this.UpdateAllStageSkinItem = new uFrame.MVVM.Signal<UpdateAllStageSkinItemCommand>(this);
            this.ShowOpenNewStageEffectCmd = new uFrame.MVVM.Signal<ShowOpenNewStageEffectCmdCommand>(this);
            this.ShowStageSkinFlyEffect = new uFrame.MVVM.Signal<ShowStageSkinFlyEffectCommand>(this);
            this.EnterStoryCmd = new uFrame.MVVM.Signal<EnterStoryCmdCommand>(this);
            this.EnterTutorialCmd = new uFrame.MVVM.Signal<EnterTutorialCmdCommand>(this);
            // The name given to each P and collection matches its plain accessor and the key used
            // by Read and Write.
            this._CurrentStageProperty = new uFrame.MVVM.P<int>(this, "CurrentStage");
            this._NextStageViewModelProperty = new uFrame.MVVM.P<StageContentViewModel>(this, "NextStageViewModel");
            this._PrevStageViewModelProperty = new uFrame.MVVM.P<StageContentViewModel>(this, "PrevStageViewModel");
            this._CurrentStageViewModelProperty = new uFrame.MVVM.P<StageContentViewModel>(this, "CurrentStageViewModel");
            this._IsCharacterAnimPlayProperty = new uFrame.MVVM.P<bool>(this, "IsCharacterAnimPlay");
            this._CharacterPositionProperty = new uFrame.MVVM.P<UnityEngine.Vector3>(this, "CharacterPosition");
            this._CharacterSkinIdProperty = new uFrame.MVVM.P<int>(this, "CharacterSkinId");
            this._StageContents = new uFrame.MVVM.ModelCollection<StageContentViewModel>(this, "StageContents");
            this._CurrentUseLevelEntryArray = new uFrame.MVVM.ModelCollection<LevelEntryViewModel>(this, "CurrentUseLevelEntryArray");
            this._StageSkinItemCollection = new uFrame.MVVM.ModelCollection<StageSkinItemViewModel>(this, "StageSkinItemCollection");
        }
        
        /// <summary>
        /// Parameterless command: a new, empty command object is pushed through the signal on each
        /// call.
        /// </summary>
        public virtual void ExecuteAddNextStage() {
            this.AddNextStage.OnNext(new AddNextStageCommand());
        }
        
        public virtual void ExecuteAddPrevStage() {
            this.AddPrevStage.OnNext(new AddPrevStageCommand());
        }
        
        /// <summary>
        /// Argument-carrying command: ExecuteAddCurrentStage(3) builds an AddCurrentStageCommand,
        /// sets Argument to 3 and pushes it through AddCurrentStage.
        /// </summary>
        public virtual void ExecuteAddCurrentStage(int argument) {
            uFrame.MVVM.Signal<AddCurrentStageCommand> cmd = this.AddCurrentStage;
            AddCurrentStageCommand data = new AddCurrentStageCommand();
            data.Argument = argument;
            cmd.OnNext(data);
        }
        
        public virtual void ExecuteAddAllStage() {
            this.AddAllStage.OnNext(new AddAllStageCommand());
        }
        
        public virtual void ExecuteUpdateAllStage() {
            this.UpdateAllStage.OnNext(new UpdateAllStageCommand());
        }
        
        /// <summary>
        /// The LevelPosInfo argument is stored on the command as given, with no check for null.
        /// </summary>
        public virtual void ExecuteUpdateCharacterPosition(LevelPosInfo argument) {
            uFrame.MVVM.Signal<UpdateCharacterPositionCommand> cmd = this.UpdateCharacterPosition;
            UpdateCharacterPositionCommand data = new UpdateCharacterPositionCommand();
            data.Argument = argument;
            cmd.OnNext(data);
        }
        
        public virtual void ExecuteGetCurrentLevelPosition() {
            this.GetCurrentLevelPosition.OnNext(new GetCurrentLevelPositionCommand());
        }
        
        public virtual void ExecuteResetLevelSelectScreenCmd() {
            this.ResetLevelSelectScreenCmd.OnNext(new ResetLevelSelectScreenCmdCommand());
        }
        
        public virtual void ExecuteShowExploreEffectCmd() {
            this.ShowExploreEffectCmd.OnNext(new ShowExploreEffectCmdCommand());
        }
        
        /// <summary>
        /// Same pattern with an int: ExecuteSetCurrentMap(1) pushes a SetCurrentMapCommand whose
        /// Argument is 1.
        /// </summary>
        public virtual void ExecuteSetCurrentMap(int argument) {
            uFrame.MVVM.Signal<SetCurrentMapCommand> cmd = this.SetCurrentMap;
            SetCurrentMapCommand data = new SetCurrentMapCommand();
            data.Argument = argument;
            cmd.OnNext(data);
        }
        
        public virtual void ExecuteUpdateAllStageSkinItem() {
            this.UpdateAllStageSkinItem.OnNext(new UpdateAllStageSkinItemCommand());
        }
        
        /// <summary>
        /// The int argument travels on the command's Argument field, as in ExecuteAddCurrentStage.
        /// </summary>
        public virtual void ExecuteShowOpenNewStageEffectCmd(int argument) {
            uFrame.MVVM.Signal<ShowOpenNewStageEffectCmdCommand> cmd = this.ShowOpenNewStageEffectCmd;
            ShowOpenNewStageEffectCmdCommand data = new ShowOpenNewStageEffectCmdCommand();
            data.Argument = argument;
            cmd.OnNext(data);
        }
        
        public virtual void ExecuteShowStageSkinFlyEffect() {
            this.ShowStageSkinFlyEffect.OnNext(new ShowStageSkinFlyEffectCommand());
        }
        
        public virtual void ExecuteEnterStoryCmd() {
            this.EnterStoryCmd.OnNext(new EnterStoryCmdCommand());
        }
        
        public virtual void ExecuteEnterTutorialCmd() {
            this.EnterTutorialCmd.OnNext(new EnterTutorialCmdCommand());
        }
        
        /// <summary>
        /// Restores state in the same key order that Write uses, after the base class has read its
        /// own part. Bind() must have run, because every assignment goes through a P wrapper or a
        /// collection.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Scalar values (int, bool, Vector3) are read on every stream, deep or not.
            this.CurrentStage = stream.DeserializeInt("CurrentStage");
            // Members that hold view models are read only on deep streams. On a shallow stream
            // NextStageViewModel, PrevStageViewModel, CurrentStageViewModel and the three lists
            // keep whatever they held before Read.
            if (stream.DeepSerialize) {
                this.NextStageViewModel = stream.DeserializeObject<StageContentViewModel>("NextStageViewModel");
            }
            if (stream.DeepSerialize) {
                this.PrevStageViewModel = stream.DeserializeObject<StageContentViewModel>("PrevStageViewModel");
            }
            if (stream.DeepSerialize) {
                this.CurrentStageViewModel = stream.DeserializeObject<StageContentViewModel>("CurrentStageViewModel");
            }
            this.IsCharacterAnimPlay = stream.DeserializeBool("IsCharacterAnimPlay");
            this.CharacterPosition = stream.DeserializeVector3("CharacterPosition");
            this.CharacterSkinId = stream.DeserializeInt("CharacterSkinId");
            if (stream.DeepSerialize) {
                // The list is cleared before AddRange, so reading twice into the same instance
                // leaves one copy of each item instead of doubling the list.
                this.StageContents.Clear();
                this.StageContents.AddRange(stream.DeserializeObjectArray<StageContentViewModel>("StageContents"));
            }
            if (stream.DeepSerialize) {
                this.CurrentUseLevelEntryArray.Clear();
                this.CurrentUseLevelEntryArray.AddRange(stream.DeserializeObjectArray<LevelEntryViewModel>("CurrentUseLevelEntryArray"));
            }
            if (stream.DeepSerialize) {
                this.StageSkinItemCollection.Clear();
                this.StageSkinItemCollection.AddRange(stream.DeserializeObjectArray<StageSkinItemViewModel>("StageSkinItemCollection"));
            }
        }
        
        /// <summary>
        /// Mirrors Read: the base class first, then the same keys in the same order, with the same
        /// deep-only rule for view-model members and lists.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("CurrentStage", this.CurrentStage);
            if (stream.DeepSerialize) {
                stream.SerializeObject("NextStageViewModel", this.NextStageViewModel);
            }
            if (stream.DeepSerialize) {
                stream.SerializeObject("PrevStageViewModel", this.PrevStageViewModel);
            }
            if (stream.DeepSerialize) {
                stream.SerializeObject("CurrentStageViewModel", this.CurrentStageViewModel);
            }
            stream.SerializeBool("IsCharacterAnimPlay", this.IsCharacterAnimPlay);
            stream.SerializeVector3("CharacterPosition", this.CharacterPosition);
            stream.SerializeInt("CharacterSkinId", this.CharacterSkinId);
            if (stream.DeepSerialize) {
                stream.SerializeArray<StageContentViewModel>("StageContents", this.StageContents);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<LevelEntryViewModel>("CurrentUseLevelEntryArray", this.CurrentUseLevelEntryArray);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<StageSkinItemViewModel>("StageSkinItemCollection", this.StageSkinItemCollection);
            }
        }
        
        /// <summary>
        /// Publishes each command by name with its signal and argument type, after the base class's
        /// commands. Each name matches its signal accessor.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // typeof(void) marks a command that takes no argument; it matches the parameterless
            // Execute methods.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("AddNextStage", this.AddNextStage) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("AddPrevStage", this.AddPrevStage) {
                        ParameterType = typeof(void)});
            // typeof(int) here matches ExecuteAddCurrentStage(int). SetCurrentMap and
            // ShowOpenNewStageEffectCmd below use int for the same reason.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("AddCurrentStage", this.AddCurrentStage) {
                        ParameterType = typeof(int)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("AddAllStage", this.AddAllStage) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UpdateAllStage", this.UpdateAllStage) {
                        ParameterType = typeof(void)});
            // UpdateCharacterPosition is the only command that declares LevelPosInfo, matching
            // ExecuteUpdateCharacterPosition(LevelPosInfo).
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UpdateCharacterPosition", this.UpdateCharacterPosition) {
                        ParameterType = typeof(LevelPosInfo)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("GetCurrentLevelPosition", this.GetCurrentLevelPosition) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ResetLevelSelectScreenCmd", this.ResetLevelSelectScreenCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ShowExploreEffectCmd", this.ShowExploreEffectCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SetCurrentMap", this.SetCurrentMap) {
                        ParameterType = typeof(int)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UpdateAllStageSkinItem", this.UpdateAllStageSkinItem) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ShowOpenNewStageEffectCmd", this.ShowOpenNewStageEffectCmd) {
                        ParameterType = typeof(int)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ShowStageSkinFlyEffect", this.ShowStageSkinFlyEffect) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("EnterStoryCmd", this.EnterStoryCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("EnterTutorialCmd", this.EnterTutorialCmd) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Lists each backing field after the base class's entries. The first flag is true exactly
        /// for the members holding view models (the three stage slots and the three lists), and the
        /// second flag is true only for the lists.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CurrentStageProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._NextStageViewModelProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._PrevStageViewModelProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CurrentStageViewModelProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsCharacterAnimPlayProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CharacterPositionProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CharacterSkinIdProperty, false, false, false, false));
            // Collections get true for both the first and the second flag, unlike the single
            // view-model slots above.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._StageContents, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CurrentUseLevelEntryArray, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._StageSkinItemCollection, true, true, false, false));
        }
    }
    
    /// <summary>
    /// Map root state: the type of the current screen, one HotAreaViewModel slot and a list of
    /// screens. It declares no commands of its own.
    /// </summary>
    public class MapRootViewModelBase : uFrame.MVVM.ViewModel {
        /// <summary>
        /// Holds a System.Type rather than an instance. It is listed in FillProperties but is
        /// neither read nor written by Read and Write, so it keeps its current value across a Read.
        /// </summary>
        private uFrame.MVVM.P<System.Type> _CurrentScreenTypeProperty;
        private uFrame.MVVM.P<HotAreaViewModel> _HotAreaProperty;
        /// <summary>
        /// The list is typed to MapCommonScreenViewModel, which LevelSelectScreenViewModelBase
        /// derives from, so level-select screens can be stored here.
        /// </summary>
        private uFrame.MVVM.ModelCollection<MapCommonScreenViewModel> _Screens;

        public MapRootViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual uFrame.MVVM.P<System.Type> CurrentScreenTypeProperty {
            get {
                return this._CurrentScreenTypeProperty;
            }
            set {
                this._CurrentScreenTypeProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<HotAreaViewModel> HotAreaProperty {
            get {
                return this._HotAreaProperty;
            }
            set {
                this._HotAreaProperty = value;
            }
        }

        public virtual System.Type CurrentScreenType {
            get {
                return this.CurrentScreenTypeProperty.Value;
            }
            set {
                this.CurrentScreenTypeProperty.Value = value;
            }
        }

        public virtual HotAreaViewModel HotArea {
            get {
                return this.HotAreaProperty.Value;
            }
            set {
                this.HotAreaProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.ModelCollection<MapCommonScreenViewModel> Screens {
            get {
                return this._Screens;
            }
            set {
                this._Screens = value;
            }
        }

        /// <summary>
        /// Calls base.Bind() first, then creates the three members. The accessors below throw
        /// NullReferenceException until this has run.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._CurrentScreenTypeProperty = new uFrame.MVVM.P<System.Type>(this, "CurrentScreenType");
            this._HotAreaProperty = new uFrame.MVVM.P<HotAreaViewModel>(this, "HotArea");
            this._Screens = new uFrame.MVVM.ModelCollection<MapCommonScreenViewModel>(this, "Screens");
        }

        /// <summary>
        /// Only the deep-stream members are read here; on a shallow stream Read changes nothing
        /// beyond what the base class reads.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            if (stream.DeepSerialize) {
                this.HotArea = stream.DeserializeObject<HotAreaViewModel>("HotArea");
            }
            if (stream.DeepSerialize) {
                // Clearing before AddRange keeps repeated reads from adding the same screens
                // twice.
                this.Screens.Clear();
                this.Screens.AddRange(stream.DeserializeObjectArray<MapCommonScreenViewModel>("Screens"));
            }
        }

        /// <summary>
        /// Writes HotArea and Screens only on deep streams, in the same order that Read expects
        /// them.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                stream.SerializeObject("HotArea", this.HotArea);
            }
            if (stream.DeepSerialize) {
                stream.SerializeArray<MapCommonScreenViewModel>("Screens", this.Screens);
            }
        }

        /// <summary>
        /// Adds nothing beyond the base class's commands.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }

        /// <summary>
        /// CurrentScreenType gets all-false flags. HotArea gets the first flag, as the view-model
        /// slots in the level-select class do, and Screens gets the first two, as its lists do.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CurrentScreenTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._HotAreaProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Screens, true, true, false, false));
        }
    }
}
