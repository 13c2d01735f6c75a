/*
 * Holds the state of one game session as a uFrame view model: integer, float, bool and string
 * values, references to child view models, six collections, thirty-one command signals and two
 * state machines, one for game flow and one for playback. The constructor assigns nothing, so Bind
 * must run before any member is used. Bind creates every property, collection, signal and machine,
 * sets RemainStep and RemainTime up as computed values over CurrentStep and CurrentTime, and
 * routes fifteen of the signals into transition triggers on the two machines. The Execute methods
 * publish commands on those signals. Read and Write move the state to and from a serializer stream
 * under fixed string keys, and FillCommands and FillProperties describe the commands and
 * properties with their parameter types and flags.
 */
namespace RenleDor.AEX 
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using uFrame.MVVM;
    using UniRx;
    using Invert.StateMachine;
    
    
    /// <summary>
    /// Every public member is virtual, so a derived view model can replace any accessor.
    /// ComputeRemainStep and ComputeRemainTime return 0 here and are the hooks for real values;
    /// GetRemainStepDependents and GetRemainTimeDependents can be extended to add dependencies.
    /// With the base accessors, reading any wrapper property such as CurrentStep before Bind
    /// dereferences a null backing field and throws NullReferenceException.
    /// </summary>
    public class GameViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Subscription returned by the most recent ResetRemainStep call. It is null until Bind
        /// first calls that method, and it is disposed and replaced on each later call, so only one
        /// computation targets RemainStep at a time.
        /// </summary>
        private IDisposable _RemainStepDisposable;
        
        /// <summary>
        /// Subscription from the most recent ResetRemainTime call, with the same lifecycle as the
        /// RemainStep one: null before Bind, then disposed and replaced on each reset.
        /// </summary>
        private IDisposable _RemainTimeDisposable;
        
        /// <summary>
        /// Game-flow machine created in Bind under the name "GameFlowState". Eleven of Bind's
        /// subscriptions fire its triggers, and Read and Write carry its current state as a name
        /// string under that same key.
        /// </summary>
        private GameFlowStateMachine _GameFlowStateProperty;
        
        /// <summary>
        /// Playback machine created in Bind under the name "PlaybackState". Only the four Playback
        /// signals drive it, through its StartPlayback, PausePlayback, ResumePlayback and
        /// StopPlayback triggers.
        /// </summary>
        private PlaybackStateMachine _PlaybackStateProperty;
        
        /// <summary>
        /// Backing fields for the bindable values, each built in Bind with this view model and a
        /// name string. Read and Write use those same names as stream keys, except for RemainStep,
        /// RemainTime and TutorialStageId, which neither method reads or writes.
        /// </summary>
        private P<int> _RemainStepProperty;
        
        private P<int> _RemainTimeProperty;
        
        /// <summary>
        /// MainObject, WorldEdge and Mechanism hold references to other view models. Read and Write
        /// carry them only when the stream's DeepSerialize flag is set, and FillProperties sets the
        /// first flag for them.
        /// </summary>
        private P<MainObjectViewModel> _MainObjectProperty;
        
        private P<WorldEdgeViewModel> _WorldEdgeProperty;
        
        private P<GameMechanismViewModel> _MechanismProperty;
        
        private P<int> _CurrentStepProperty;
        
        private P<int> _CurrentStarProperty;
        
        private P<int> _CurrentTimeProperty;
        
        private P<int> _CurrentScoreProperty;
        
        private P<int> _CurrentExpProperty;
        
        private P<PathObjectViewModel> _CurrentPathObjectProperty;
        
        private P<TrailObjectViewModel> _TrailObjectProperty;
        
        private P<bool> _TrailEnabledProperty;
        
        private P<bool> _SolidBreakEnabledProperty;
        
        private P<int> _RemainExtraStepProperty;
        
        private P<float> _RemainFeverTimeProperty;
        
        private P<int> _FeverLevelProperty;
        
        private P<GainStuffViewModel> _GainsProperty;
        
        private P<int> _StarScoreProperty;
        
        private P<PathObjectViewModel> _LastPathObjectNeedPayProperty;
        
        private P<GameLimitViewModel> _GameLimitProperty;
        
        private P<bool> _StopChangeStepTextProperty;
        
        /// <summary>
        /// The only string-typed value. Read and Write skip it, so a stream round trip leaves
        /// whatever value the instance already held.
        /// </summary>
        private P<string> _TutorialStageIdProperty;
        
        private P<int> _CurrentTimeMilliProperty;
        
        private P<bool> _CreateRectModeProperty;
        
        private P<int> _CurrentFreeTimeProperty;
        
        private P<int> _BHRemainTimeProperty;
        
        /// <summary>
        /// Collections created in Bind under their own names. When DeepSerialize is set, Read
        /// clears and refills five of them and Write writes the same five; BreakSolidPointList is
        /// left out of both.
        /// </summary>
        private ModelCollection<PathObjectViewModel> _PlayerGenerateds;
        
        private ModelCollection<CollectableObjectViewModel> _Collectables;
        
        private ModelCollection<TargetObjectViewModel> _Targets;
        
        private ModelCollection<UnityEngine.Vector3> _BreakSolidPointList;
        
        private ModelCollection<GainObjectViewModel> _GainObjects;
        
        private ModelCollection<ComboViewModel> _ComboCollection;
        
        /// <summary>
        /// One signal per command, each created in Bind with this view model as owner. The Execute
        /// methods publish on them, and Bind subscribes fifteen of them to state-machine triggers.
        /// </summary>
        private Signal<StartGameCommand> _StartGame;
        
        private Signal<WinGameCommand> _WinGame;
        
        private Signal<LoseGameCommand> _LoseGame;
        
        private Signal<PauseGameCommand> _PauseGame;
        
        private Signal<ResumeGameCommand> _ResumeGame;
        
        private Signal<EndGameCommand> _EndGame;
        
        private Signal<CollectOverCommand> _CollectOver;
        
        private Signal<BuyStepPauseCommandCommand> _BuyStepPauseCommand;
        
        private Signal<CreatePathObjectCommand> _CreatePathObject;
        
        private Signal<RemoveNullObjectCommand> _RemoveNullObject;
        
        private Signal<PlaybackStartCommand> _PlaybackStart;
        
        private Signal<PlaybackPauseCommand> _PlaybackPause;
        
        private Signal<PlaybackResumeCommand> _PlaybackResume;
        
        private Signal<PlaybackStopCommand> _PlaybackStop;
        
        private Signal<PlayBackSpeedSetCommand> _PlayBackSpeedSet;
        
        private Signal<BreakPathObjectCommand> _BreakPathObject;
        
        private Signal<SwitchMainObjectSkillCommand> _SwitchMainObjectSkill;
        
        private Signal<InitGameParaCommand> _InitGamePara;
        
        private Signal<BreakSolidPathObjectCommand> _BreakSolidPathObject;
        
        private Signal<GameEndLongTapCommand> _GameEndLongTap;
        
        private Signal<GameSprayGainsCommand> _GameSprayGains;
        
        private Signal<FullLimitCommand> _FullLimit;
        
        private Signal<GetLootKeyListCommand> _GetLootKeyList;
        
        private Signal<AddComboCommand> _AddCombo;
        
        private Signal<StageToNormalCommand> _StageToNormal;
        
        private Signal<ReplayModeCommand> _ReplayMode;
        
        private Signal<RestartGameCommand> _RestartGame;
        
        private Signal<KineticGainsCommand> _KineticGains;
        
        private Signal<CollectOverToTipCommand> _CollectOverToTip;
        
        private Signal<GotoBlackHoleCommand> _GotoBlackHole;
        
        private Signal<GameMiscCMDCommand> _GameMiscCMD;
        
        /// <summary>
        /// Only forwards the aggregator to the base view model. No field is assigned here, so
        /// signals, properties, collections and machines all stay null until Bind.
        /// </summary>
        public GameViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The setter swaps the machine object. The trigger subscriptions in Bind read this
        /// property each time they fire, so a machine assigned later still receives triggers. Read,
        /// however, calls SetState on the backing field directly, which bypasses any override of
        /// this property.
        /// </summary>
        public virtual GameFlowStateMachine GameFlowStateProperty
        {
            get
            {
                return _GameFlowStateProperty;
            }
            set
            {
                _GameFlowStateProperty = value;
            }
        }
        
        public virtual PlaybackStateMachine PlaybackStateProperty
        {
            get
            {
                return _PlaybackStateProperty;
            }
            set
            {
                _PlaybackStateProperty = value;
            }
        }
        
        /// <summary>
        /// Exposes the flow machine's current State through its Value. The setter assigns that
        /// Value directly instead of firing a trigger such as Start or Win. Both accessors throw
        /// NullReferenceException before Bind has created the machine.
        /// </summary>
        public virtual State GameFlowState
        {
            get
            {
                return GameFlowStateProperty.Value;
            }
            set
            {
                GameFlowStateProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Same pass-through as GameFlowState, but for the playback machine. Write stores this
        /// State's Name under the key "PlaybackState".
        /// </summary>
        public virtual State PlaybackState
        {
            get
            {
                return PlaybackStateProperty.Value;
            }
            set
            {
                PlaybackStateProperty.Value = value;
            }
        }
        
        /// <summary>
        /// ResetRemainStep targets the backing field, not this property. If a new object is
        /// assigned here after Bind, the existing computation stays attached to the old one until
        /// ResetRemainStep runs again.
        /// </summary>
        public virtual P<int> RemainStepProperty
        {
            get
            {
                return _RemainStepProperty;
            }
            set
            {
                _RemainStepProperty = value;
            }
        }
        
        /// <summary>
        /// The target of the RemainTime computation. As with RemainStepProperty, replacing it only
        /// takes effect for the computation after ResetRemainTime is called again.
        /// </summary>
        public virtual P<int> RemainTimeProperty
        {
            get
            {
                return _RemainTimeProperty;
            }
            set
            {
                _RemainTimeProperty = value;
            }
        }
        
        public virtual P<MainObjectViewModel> MainObjectProperty
        {
            get
            {
                return _MainObjectProperty;
            }
            set
            {
                _MainObjectProperty = value;
            }
        }
        
        public virtual P<WorldEdgeViewModel> WorldEdgeProperty
        {
            get
            {
                return _WorldEdgeProperty;
            }
            set
            {
                _WorldEdgeProperty = value;
            }
        }
        
        public virtual P<GameMechanismViewModel> MechanismProperty
        {
            get
            {
                return _MechanismProperty;
            }
            set
            {
                _MechanismProperty = value;
            }
        }
        
        /// <summary>
        /// The one dependent that GetRemainStepDependents yields for RemainStep. ResetRemainStep
        /// copies the dependents into an array when it runs, so replacing this object afterwards
        /// does not change what the computation depends on until the next reset.
        /// </summary>
        public virtual P<int> CurrentStepProperty
        {
            get
            {
                return _CurrentStepProperty;
            }
            set
            {
                _CurrentStepProperty = value;
            }
        }
        
        public virtual P<int> CurrentStarProperty
        {
            get
            {
                return _CurrentStarProperty;
            }
            set
            {
                _CurrentStarProperty = value;
            }
        }
        
        /// <summary>
        /// The one dependent that GetRemainTimeDependents yields for RemainTime. It is captured
        /// when ResetRemainTime runs, just as CurrentStepProperty is for RemainStep.
        /// </summary>
        public virtual P<int> CurrentTimeProperty
        {
            get
            {
                return _CurrentTimeProperty;
            }
            set
            {
                _CurrentTimeProperty = value;
            }
        }
        
        public virtual P<int> CurrentScoreProperty
        {
            get
            {
                return _CurrentScoreProperty;
            }
            set
            {
                _CurrentScoreProperty = value;
            }
        }
        
        public virtual P<int> CurrentExpProperty
        {
            get
            {
                return _CurrentExpProperty;
            }
            set
            {
                _CurrentExpProperty = value;
            }
        }
        
        public virtual P<PathObjectViewModel> CurrentPathObjectProperty
        {
            get
            {
                return _CurrentPathObjectProperty;
            }
            set
            {
                _CurrentPathObjectProperty = value;
            }
        }
        
        public virtual P<TrailObjectViewModel> TrailObjectProperty
        {
            get
            {
                return _TrailObjectProperty;
            }
            set
            {
                _TrailObjectProperty = value;
            }
        }
        
        public virtual P<bool> TrailEnabledProperty
        {
            get
            {
                return _TrailEnabledProperty;
            }
            set
            {
                _TrailEnabledProperty = value;
            }
        }
        
        public virtual P<bool> SolidBreakEnabledProperty
        {
            get
            {
                return _SolidBreakEnabledProperty;
            }
            set
            {
                _SolidBreakEnabledProperty = value;
            }
        }
        
        public virtual P<int> RemainExtraStepProperty
        {
            get
            {
                return _RemainExtraStepProperty;
            }
            set
            {
                _RemainExtraStepProperty = value;
            }
        }
        
        /// <summary>
        /// The only float-typed value. Read and Write use DeserializeFloat and SerializeFloat for
        /// it, while the other numeric values go through the Int calls.
        /// </summary>
        public virtual P<float> RemainFeverTimeProperty
        {
            get
            {
                return _RemainFeverTimeProperty;
            }
            set
            {
                _RemainFeverTimeProperty = value;
            }
        }
        
        public virtual P<int> FeverLevelProperty
        {
            get
            {
                return _FeverLevelProperty;
            }
            set
            {
                _FeverLevelProperty = value;
            }
        }
        
        public virtual P<GainStuffViewModel> GainsProperty
        {
            get
            {
                return _GainsProperty;
            }
            set
            {
                _GainsProperty = value;
            }
        }
        
        public virtual P<int> StarScoreProperty
        {
            get
            {
                return _StarScoreProperty;
            }
            set
            {
                _StarScoreProperty = value;
            }
        }
        
        /// <summary>
        /// Holds a PathObjectViewModel reference, like CurrentPathObjectProperty. Read and Write
        /// carry it only under DeepSerialize, using the key "LastPathObjectNeedPay".
        /// </summary>
        public virtual P<PathObjectViewModel> LastPathObjectNeedPayProperty
        {
            get
            {
                return _LastPathObjectNeedPayProperty;
            }
            set
            {
                _LastPathObjectNeedPayProperty = value;
            }
        }
        
        public virtual P<GameLimitViewModel> GameLimitProperty
        {
            get
            {
                return _GameLimitProperty;
            }
            set
            {
                _GameLimitProperty = value;
            }
        }
        
        public virtual P<bool> StopChangeStepTextProperty
        {
            get
            {
                return _StopChangeStepTextProperty;
            }
            set
            {
                _StopChangeStepTextProperty = value;
            }
        }
        
        public virtual P<string> TutorialStageIdProperty
        {
            get
            {
                return _TutorialStageIdProperty;
            }
            set
            {
                _TutorialStageIdProperty = value;
            }
        }
        
        public virtual P<int> CurrentTimeMilliProperty
        {
            get
            {
                return _CurrentTimeMilliProperty;
            }
            set
            {
                _CurrentTimeMilliProperty = value;
            }
        }
        
        public virtual P<bool> CreateRectModeProperty
        {
            get
            {
                return _CreateRectModeProperty;
            }
            set
            {
                _CreateRectModeProperty = value;
            }
        }
        
        public virtual P<int> CurrentFreeTimeProperty
        {
            get
            {
                return _CurrentFreeTimeProperty;
            }
            set
            {
                _CurrentFreeTimeProperty = value;
            }
        }
        
        /// <summary>
        /// A plain int value written and read under the key "BHRemainTime". It has no computation
        /// attached, unlike RemainStep and RemainTime.
        /// </summary>
        public virtual P<int> BHRemainTimeProperty
        {
            get
            {
                return _BHRemainTimeProperty;
            }
            set
            {
                _BHRemainTimeProperty = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        ///             Computed Properties are view model properties that auto update to reflect state of the
        ///             application. They can be bound on to.
        /// </summary>
        public virtual int RemainStep
        {
            get
            {
                // Reads through RemainStepProperty, which is null before Bind, so this getter
                // throws until Bind has run.
                return RemainStepProperty.Value;
            }
            set
            {
                // Writes the value directly, without calling ComputeRemainStep. The computation
                // Bind sets up over CurrentStep can overwrite it the next time it runs.
                RemainStepProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        ///             Computed Properties are view model properties that auto update to reflect state of the
        ///             application. They can be bound on to.
        /// </summary>
        public virtual int RemainTime
        {
            get
            {
                return RemainTimeProperty.Value;
            }
            set
            {
                // A direct write, like the RemainStep setter. It can be overwritten by the
                // computation that ResetRemainTime set up.
                RemainTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the MainObject
        /// </summary>
        public virtual MainObjectViewModel MainObject
        {
            get
            {
                // Returns the referenced view model, which may be null. Write passes that value to
                // SerializeObject as it is when DeepSerialize is set.
                return MainObjectProperty.Value;
            }
            set
            {
                MainObjectProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the WorldEdge
        /// </summary>
        public virtual WorldEdgeViewModel WorldEdge
        {
            get
            {
                return WorldEdgeProperty.Value;
            }
            set
            {
                WorldEdgeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the GameMechanism
        /// </summary>
        public virtual GameMechanismViewModel Mechanism
        {
            get
            {
                return MechanismProperty.Value;
            }
            set
            {
                MechanismProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        /// </summary>
        public virtual int CurrentStep
        {
            get
            {
                // CurrentStep is always part of the stream, whether DeepSerialize is set or not,
                // and it is the input to the RemainStep computation.
                return CurrentStepProperty.Value;
            }
            set
            {
                CurrentStepProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        /// </summary>
        public virtual int CurrentStar
        {
            get
            {
                return CurrentStarProperty.Value;
            }
            set
            {
                CurrentStarProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        /// </summary>
        public virtual int CurrentTime
        {
            get
            {
                // CurrentTime is always part of the stream, and it is the input to the RemainTime
                // computation.
                return CurrentTimeProperty.Value;
            }
            set
            {
                CurrentTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        /// </summary>
        public virtual int CurrentScore
        {
            get
            {
                return CurrentScoreProperty.Value;
            }
            set
            {
                CurrentScoreProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        /// </summary>
        public virtual int CurrentExp
        {
            get
            {
                return CurrentExpProperty.Value;
            }
            set
            {
                CurrentExpProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the PathObject
        /// </summary>
        public virtual PathObjectViewModel CurrentPathObject
        {
            get
            {
                return CurrentPathObjectProperty.Value;
            }
            set
            {
                CurrentPathObjectProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the TrailObject
        /// </summary>
        public virtual TrailObjectViewModel TrailObject
        {
            get
            {
                return TrailObjectProperty.Value;
            }
            set
            {
                TrailObjectProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Boolean
        /// </summary>
        public virtual bool TrailEnabled
        {
            get
            {
                return TrailEnabledProperty.Value;
            }
            set
            {
                TrailEnabledProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Boolean
        /// </summary>
        public virtual bool SolidBreakEnabled
        {
            get
            {
                return SolidBreakEnabledProperty.Value;
            }
            set
            {
                SolidBreakEnabledProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        /// </summary>
        public virtual int RemainExtraStep
        {
            get
            {
                return RemainExtraStepProperty.Value;
            }
            set
            {
                RemainExtraStepProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Single
        /// </summary>
        public virtual float RemainFeverTime
        {
            get
            {
                return RemainFeverTimeProperty.Value;
            }
            set
            {
                RemainFeverTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        /// </summary>
        public virtual int FeverLevel
        {
            get
            {
                return FeverLevelProperty.Value;
            }
            set
            {
                FeverLevelProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the GainStuff
        /// </summary>
        public virtual GainStuffViewModel Gains
        {
            get
            {
                return GainsProperty.Value;
            }
            set
            {
                GainsProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        /// </summary>
        public virtual int StarScore
        {
            get
            {
                return StarScoreProperty.Value;
            }
            set
            {
                StarScoreProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the PathObject
        /// </summary>
        public virtual PathObjectViewModel LastPathObjectNeedPay
        {
            get
            {
                return LastPathObjectNeedPayProperty.Value;
            }
            set
            {
                LastPathObjectNeedPayProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the GameLimit
        /// </summary>
        public virtual GameLimitViewModel GameLimit
        {
            get
            {
                return GameLimitProperty.Value;
            }
            set
            {
                GameLimitProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Boolean
        /// </summary>
        public virtual bool StopChangeStepText
        {
            get
            {
                return StopChangeStepTextProperty.Value;
            }
            set
            {
                StopChangeStepTextProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the String
        /// </summary>
        public virtual string TutorialStageId
        {
            get
            {
                // Reads the value that Read and Write skip, so after a load it still holds what
                // was set in memory before.
                return TutorialStageIdProperty.Value;
            }
            set
            {
                TutorialStageIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        /// </summary>
        public virtual int CurrentTimeMilli
        {
            get
            {
                return CurrentTimeMilliProperty.Value;
            }
            set
            {
                CurrentTimeMilliProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Boolean
        /// </summary>
        public virtual bool CreateRectMode
        {
            get
            {
                return CreateRectModeProperty.Value;
            }
            set
            {
                CreateRectModeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        /// </summary>
        public virtual int CurrentFreeTime
        {
            get
            {
                return CurrentFreeTimeProperty.Value;
            }
            set
            {
                CurrentFreeTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model that represents the Int32
        /// </summary>
        public virtual int BHRemainTime
        {
            get
            {
                return BHRemainTimeProperty.Value;
            }
            set
            {
                BHRemainTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A view model collection that represents a list of PathObjects
        /// </summary>
        public virtual ModelCollection<PathObjectViewModel> PlayerGenerateds
        {
            // Read does not append to this collection: under DeepSerialize it clears it first and
            // then adds the deserialized array. The setter swaps the collection object, while
            // Read, Write and FillProperties reach it through this property or its backing field
            // as each of them chooses.
            get
            {
                return _PlayerGenerateds;
            }
            set
            {
                _PlayerGenerateds = value;
            }
        }
        
        /// <summary>
        /// A view model collection that represents a list of CollectableObjects
        /// </summary>
        public virtual ModelCollection<CollectableObjectViewModel> Collectables
        {
            get
            {
                return _Collectables;
            }
            set
            {
                _Collectables = value;
            }
        }
        
        /// <summary>
        /// A view model collection that represents a list of TargetObjects
        /// </summary>
        public virtual ModelCollection<TargetObjectViewModel> Targets
        {
            get
            {
                return _Targets;
            }
            set
            {
                _Targets = value;
            }
        }
        
        /// <summary>
        /// A view model collection that represents a list of Vector3s
        /// </summary>
        public virtual ModelCollection<UnityEngine.Vector3> BreakSolidPointList
        {
            // Holds Vector3 values rather than view models. It is the only collection whose first
            // FillProperties flag is false, and neither Read nor Write touch it.
            get
            {
                return _BreakSolidPointList;
            }
            set
            {
                _BreakSolidPointList = value;
            }
        }
        
        /// <summary>
        /// A view model collection that represents a list of GainObjects
        /// </summary>
        public virtual ModelCollection<GainObjectViewModel> GainObjects
        {
            get
            {
                return _GainObjects;
            }
            set
            {
                _GainObjects = value;
            }
        }
        
        /// <summary>
        /// A view model collection that represents a list of ComboViewModels
        /// </summary>
        public virtual ModelCollection<ComboViewModel> ComboCollection
        {
            get
            {
                return _ComboCollection;
            }
            set
            {
                _ComboCollection = value;
            }
        }
        
        /// <summary>
        /// Bind subscribes to the signal object present at that moment. A signal assigned here
        /// afterwards has no link to the Start trigger, yet ExecuteStartGame publishes on the new
        /// signal.
        /// </summary>
        public virtual Signal<StartGameCommand> StartGame
        {
            get
            {
                return _StartGame;
            }
            set
            {
                _StartGame = value;
            }
        }
        
        public virtual Signal<WinGameCommand> WinGame
        {
            get
            {
                return _WinGame;
            }
            set
            {
                _WinGame = value;
            }
        }
        
        public virtual Signal<LoseGameCommand> LoseGame
        {
            get
            {
                return _LoseGame;
            }
            set
            {
                _LoseGame = value;
            }
        }
        
        public virtual Signal<PauseGameCommand> PauseGame
        {
            get
            {
                return _PauseGame;
            }
            set
            {
                _PauseGame = value;
            }
        }
        
        public virtual Signal<ResumeGameCommand> ResumeGame
        {
            get
            {
                return _ResumeGame;
            }
            set
            {
                _ResumeGame = value;
            }
        }
        
        public virtual Signal<EndGameCommand> EndGame
        {
            get
            {
                return _EndGame;
            }
            set
            {
                _EndGame = value;
            }
        }
        
        public virtual Signal<CollectOverCommand> CollectOver
        {
            get
            {
                return _CollectOver;
            }
            set
            {
                _CollectOver = value;
            }
        }
        
        /// <summary>
        /// Bind maps this signal to the flow machine's BuyStepPause trigger. Its command type is
        /// BuyStepPauseCommandCommand.
        /// </summary>
        public virtual Signal<BuyStepPauseCommandCommand> BuyStepPauseCommand
        {
            get
            {
                return _BuyStepPauseCommand;
            }
            set
            {
                _BuyStepPauseCommand = value;
            }
        }
        
        /// <summary>
        /// Bind gives this signal no subscriber, so publishing it does not change either state
        /// machine within this class.
        /// </summary>
        public virtual Signal<CreatePathObjectCommand> CreatePathObject
        {
            get
            {
                return _CreatePathObject;
            }
            set
            {
                _CreatePathObject = value;
            }
        }
        
        public virtual Signal<RemoveNullObjectCommand> RemoveNullObject
        {
            get
            {
                return _RemoveNullObject;
            }
            set
            {
                _RemoveNullObject = value;
            }
        }
        
        /// <summary>
        /// The first of the four playback signals. Bind routes it, together with PlaybackPause,
        /// PlaybackResume and PlaybackStop, to the PlaybackStateMachine rather than to the flow
        /// machine.
        /// </summary>
        public virtual Signal<PlaybackStartCommand> PlaybackStart
        {
            get
            {
                return _PlaybackStart;
            }
            set
            {
                _PlaybackStart = value;
            }
        }
        
        public virtual Signal<PlaybackPauseCommand> PlaybackPause
        {
            get
            {
                return _PlaybackPause;
            }
            set
            {
                _PlaybackPause = value;
            }
        }
        
        public virtual Signal<PlaybackResumeCommand> PlaybackResume
        {
            get
            {
                return _PlaybackResume;
            }
            set
            {
                _PlaybackResume = value;
            }
        }
        
        public virtual Signal<PlaybackStopCommand> PlaybackStop
        {
            get
            {
                return _PlaybackStop;
            }
            set
            {
                _PlaybackStop = value;
            }
        }
        
        /// <summary>
        /// Not subscribed in Bind. ExecutePlayBackSpeedSet publishes a new command on it with no
        /// fields set here.
        /// </summary>
        public virtual Signal<PlayBackSpeedSetCommand> PlayBackSpeedSet
        {
            get
            {
                return _PlayBackSpeedSet;
            }
            set
            {
                _PlayBackSpeedSet = value;
            }
        }
        
        /// <summary>
        /// Published through Execute(BreakPathObjectCommand) with the caller's own command object.
        /// FillCommands records BreakPathObjectCommand as its parameter type.
        /// </summary>
        public virtual Signal<BreakPathObjectCommand> BreakPathObject
        {
            get
            {
                return _BreakPathObject;
            }
            set
            {
                _BreakPathObject = value;
            }
        }
        
        public virtual Signal<SwitchMainObjectSkillCommand> SwitchMainObjectSkill
        {
            get
            {
                return _SwitchMainObjectSkill;
            }
            set
            {
                _SwitchMainObjectSkill = value;
            }
        }
        
        public virtual Signal<InitGameParaCommand> InitGamePara
        {
            get
            {
                return _InitGamePara;
            }
            set
            {
                _InitGamePara = value;
            }
        }
        
        public virtual Signal<BreakSolidPathObjectCommand> BreakSolidPathObject
        {
            get
            {
                return _BreakSolidPathObject;
            }
            set
            {
                _BreakSolidPathObject = value;
            }
        }
        
        public virtual Signal<GameEndLongTapCommand> GameEndLongTap
        {
            get
            {
                return _GameEndLongTap;
            }
            set
            {
                _GameEndLongTap = value;
            }
        }
        
        public virtual Signal<GameSprayGainsCommand> GameSprayGains
        {
            get
            {
                return _GameSprayGains;
            }
            set
            {
                _GameSprayGains = value;
            }
        }
        
        /// <summary>
        /// Carries a bool: ExecuteFullLimit copies its argument into the command's Argument, and
        /// FillCommands records bool as the parameter type.
        /// </summary>
        public virtual Signal<FullLimitCommand> FullLimit
        {
            get
            {
                return _FullLimit;
            }
            set
            {
                _FullLimit = value;
            }
        }
        
        public virtual Signal<GetLootKeyListCommand> GetLootKeyList
        {
            get
            {
                return _GetLootKeyList;
            }
            set
            {
                _GetLootKeyList = value;
            }
        }
        
        public virtual Signal<AddComboCommand> AddCombo
        {
            get
            {
                return _AddCombo;
            }
            set
            {
                _AddCombo = value;
            }
        }
        
        public virtual Signal<StageToNormalCommand> StageToNormal
        {
            get
            {
                return _StageToNormal;
            }
            set
            {
                _StageToNormal = value;
            }
        }
        
        public virtual Signal<ReplayModeCommand> ReplayMode
        {
            get
            {
                return _ReplayMode;
            }
            set
            {
                _ReplayMode = value;
            }
        }
        
        public virtual Signal<RestartGameCommand> RestartGame
        {
            get
            {
                return _RestartGame;
            }
            set
            {
                _RestartGame = value;
            }
        }
        
        public virtual Signal<KineticGainsCommand> KineticGains
        {
            get
            {
                return _KineticGains;
            }
            set
            {
                _KineticGains = value;
            }
        }
        
        public virtual Signal<CollectOverToTipCommand> CollectOverToTip
        {
            get
            {
                return _CollectOverToTip;
            }
            set
            {
                _CollectOverToTip = value;
            }
        }
        
        public virtual Signal<GotoBlackHoleCommand> GotoBlackHole
        {
            get
            {
                return _GotoBlackHole;
            }
            set
            {
                _GotoBlackHole = value;
            }
        }
        
        /// <summary>
        /// The only string-carrying command. ExecuteGameMiscCMD passes its argument into Argument
        /// unchanged.
        /// </summary>
        public virtual Signal<GameMiscCMDCommand> GameMiscCMD
        {
            get
            {
                return _GameMiscCMD;
            }
            set
            {
                _GameMiscCMD = value;
            }
        }
        
        /// <summary>
        /// Builds the whole view model. The order is needed: signals first, then the P values and
        /// collections, then the machines, then the computed-value setup, which dereferences
        /// _RemainStepProperty and CurrentStepProperty and would fail if they did not exist yet.
        /// The trigger subscriptions come last.
        /// </summary>
        public override void Bind()
        {
            // Runs the base binding before any of this class's members are created.
            base.Bind();
            // Signals are created before the subscriptions at the end of this method, because
            // Subscribe is called on these exact objects.
            StartGame = new Signal<StartGameCommand>(this);
            WinGame = new Signal<WinGameCommand>(this);
            LoseGame = new Signal<LoseGameCommand>(this);
            PauseGame = new Signal<PauseGameCommand>(this);
            ResumeGame = new Signal<ResumeGameCommand>(this);
            EndGame = new Signal<EndGameCommand>(this);
            CollectOver = new Signal<CollectOverCommand>(this);
            BuyStepPauseCommand = new Signal<BuyStepPauseCommandCommand>(this);
            CreatePathObject = new Signal<CreatePathObjectCommand>(this);
            RemoveNullObject = new Signal<RemoveNullObjectCommand>(this);
            PlaybackStart = new Signal<PlaybackStartCommand>(this);
            PlaybackPause = new Signal<PlaybackPauseCommand>(this);
            PlaybackResume = new Signal<PlaybackResumeCommand>(this);
            PlaybackStop = new Signal<PlaybackStopCommand>(this);
            PlayBackSpeedSet = new Signal<PlayBackSpeedSetCommand>(this);
            BreakPathObject = new Signal<BreakPathObjectCommand>(this);
            SwitchMainObjectSkill = new Signal<SwitchMainObjectSkillCommand>(this);
            InitGamePara = new Signal<InitGameParaCommand>(this);
            BreakSolidPathObject = new Signal<BreakSolidPathObjectCommand>(this);
            GameEndLongTap = new Signal<GameEndLongTapCommand>(this);
            GameSprayGains = new Signal<GameSprayGainsCommand>(this);
            FullLimit = new Signal<FullLimitCommand>(this);
            GetLootKeyList = new Signal<GetLootKeyListCommand>(this);
            AddCombo = new Signal<AddComboCommand>(this);
            StageToNormal = new Signal<StageToNormalCommand>(this);
            ReplayMode = new Signal<ReplayModeCommand>(this);
            RestartGame = new Signal<RestartGameCommand>(this);
            KineticGains = new Signal<KineticGainsCommand>(this);
            CollectOverToTip = new Signal<CollectOverToTipCommand>(this);
            GotoBlackHole = new Signal<GotoBlackHoleCommand>(this);
            GameMiscCMD = new Signal<GameMiscCMDCommand>(this);
            // Each value gets this view model as owner and a name that matches its Read and Write
            // key. TutorialStageId is the exception to the key match, and RemainStep and
            // RemainTime are the values configured as computed just below.
            _RemainStepProperty = new P<int>(this, "RemainStep");
            _RemainTimeProperty = new P<int>(this, "RemainTime");
            _MainObjectProperty = new P<MainObjectViewModel>(this, "MainObject");
            _WorldEdgeProperty = new P<WorldEdgeViewModel>(this, "WorldEdge");
            _MechanismProperty = new P<GameMechanismViewModel>(this, "Mechanism");
            _CurrentStepProperty = new P<int>(this, "CurrentStep");
            _CurrentStarProperty = new P<int>(this, "CurrentStar");
            _CurrentTimeProperty = new P<int>(this, "CurrentTime");
            _CurrentScoreProperty = new P<int>(this, "CurrentScore");
            _CurrentExpProperty = new P<int>(this, "CurrentExp");
            _CurrentPathObjectProperty = new P<PathObjectViewModel>(this, "CurrentPathObject");
            _TrailObjectProperty = new P<TrailObjectViewModel>(this, "TrailObject");
            _TrailEnabledProperty = new P<bool>(this, "TrailEnabled");
            _SolidBreakEnabledProperty = new P<bool>(this, "SolidBreakEnabled");
            _RemainExtraStepProperty = new P<int>(this, "RemainExtraStep");
            _RemainFeverTimeProperty = new P<float>(this, "RemainFeverTime");
            _FeverLevelProperty = new P<int>(this, "FeverLevel");
            _GainsProperty = new P<GainStuffViewModel>(this, "Gains");
            _StarScoreProperty = new P<int>(this, "StarScore");
            _LastPathObjectNeedPayProperty = new P<PathObjectViewModel>(this, "LastPathObjectNeedPay");
            _GameLimitProperty = new P<GameLimitViewModel>(this, "GameLimit");
            _StopChangeStepTextProperty = new P<bool>(this, "StopChangeStepText");
            _TutorialStageIdProperty = new P<string>(this, "TutorialStageId");
            _CurrentTimeMilliProperty = new P<int>(this, "CurrentTimeMilli");
            _CreateRectModeProperty = new P<bool>(this, "CreateRectMode");
            _CurrentFreeTimeProperty = new P<int>(this, "CurrentFreeTime");
            _BHRemainTimeProperty = new P<int>(this, "BHRemainTime");
            // Collections are created empty. Read clears them before refilling, so these start out
            // with no items.
            _PlayerGenerateds = new ModelCollection<PathObjectViewModel>(this, "PlayerGenerateds");
            _Collectables = new ModelCollection<CollectableObjectViewModel>(this, "Collectables");
            _Targets = new ModelCollection<TargetObjectViewModel>(this, "Targets");
            _BreakSolidPointList = new ModelCollection<UnityEngine.Vector3>(this, "BreakSolidPointList");
            _GainObjects = new ModelCollection<GainObjectViewModel>(this, "GainObjects");
            _ComboCollection = new ModelCollection<ComboViewModel>(this, "ComboCollection");
            // The machines are created after the values. Their names are the keys that Read and
            // Write use for the state name strings.
            _GameFlowStateProperty = new GameFlowStateMachine(this, "GameFlowState");
            _PlaybackStateProperty = new PlaybackStateMachine(this, "PlaybackState");
            // Both computed values are wired only now, because ResetRemainStep and ResetRemainTime
            // read _RemainStepProperty, _RemainTimeProperty and the CurrentStep and CurrentTime
            // properties, all created above.
            this.ResetRemainStep();
            this.ResetRemainTime();
            // Each subscription turns a command into OnNext(true) on one trigger. Whether the
            // state then changes depends on the transitions the machine defines for its current
            // state. The lambda reads GameFlowStateProperty each time it fires, not once here.
            this.StartGame.Subscribe((_) => {
                this.GameFlowStateProperty.Start.OnNext(true);
            });
            this.WinGame.Subscribe((_) => {
                this.GameFlowStateProperty.Win.OnNext(true);
            });
            this.LoseGame.Subscribe((_) => {
                this.GameFlowStateProperty.Lose.OnNext(true);
            });
            this.PauseGame.Subscribe((_) => {
                this.GameFlowStateProperty.Pause.OnNext(true);
            });
            this.ResumeGame.Subscribe((_) => {
                this.GameFlowStateProperty.Resume.OnNext(true);
            });
            this.EndGame.Subscribe((_) => {
                this.GameFlowStateProperty.End.OnNext(true);
            });
            this.CollectOver.Subscribe((_) => {
                this.GameFlowStateProperty.CollectOver.OnNext(true);
            });
            // Maps the BuyStepPauseCommand signal to the flow machine's BuyStepPause trigger, so
            // the signal name and the trigger name differ here.
            this.BuyStepPauseCommand.Subscribe((_) => {
                this.GameFlowStateProperty.BuyStepPause.OnNext(true);
            });
            // The four playback subscriptions target PlaybackStateProperty. For example,
            // ExecutePlaybackPause fires PausePlayback and leaves the flow machine alone.
            this.PlaybackStart.Subscribe((_) => {
                this.PlaybackStateProperty.StartPlayback.OnNext(true);
            });
            this.PlaybackPause.Subscribe((_) => {
                this.PlaybackStateProperty.PausePlayback.OnNext(true);
            });
            this.PlaybackResume.Subscribe((_) => {
                this.PlaybackStateProperty.ResumePlayback.OnNext(true);
            });
            this.PlaybackStop.Subscribe((_) => {
                this.PlaybackStateProperty.StopPlayback.OnNext(true);
            });
            // Restart, CollectOverToTip and GotoBlackHole also feed the flow machine. These are
            // the last of the fifteen subscribed signals; the other sixteen signals get no
            // subscriber here.
            this.RestartGame.Subscribe((_) => {
                this.GameFlowStateProperty.Restart.OnNext(true);
            });
            this.CollectOverToTip.Subscribe((_) => {
                this.GameFlowStateProperty.CollectOverToTip.OnNext(true);
            });
            this.GotoBlackHole.Subscribe((_) => {
                this.GameFlowStateProperty.GotoBlackHole.OnNext(true);
            });
        }
        
        /// <summary>
        /// Creates a fresh command on every call and publishes it. Through the Bind subscription it
        /// becomes Start.OnNext(true) on the flow machine, along with whatever other subscribers
        /// the signal has.
        /// </summary>
        public virtual void ExecuteStartGame()
        {
            this.StartGame.OnNext(new StartGameCommand());
        }
        
        public virtual void ExecuteWinGame()
        {
            this.WinGame.OnNext(new WinGameCommand());
        }
        
        public virtual void ExecuteLoseGame()
        {
            this.LoseGame.OnNext(new LoseGameCommand());
        }
        
        public virtual void ExecutePauseGame()
        {
            this.PauseGame.OnNext(new PauseGameCommand());
        }
        
        public virtual void ExecuteResumeGame()
        {
            this.ResumeGame.OnNext(new ResumeGameCommand());
        }
        
        public virtual void ExecuteEndGame()
        {
            this.EndGame.OnNext(new EndGameCommand());
        }
        
        public virtual void ExecuteCollectOver()
        {
            this.CollectOver.OnNext(new CollectOverCommand());
        }
        
        /// <summary>
        /// Publishes a new BuyStepPauseCommandCommand, which Bind routes to the BuyStepPause
        /// trigger.
        /// </summary>
        public virtual void ExecuteBuyStepPauseCommand()
        {
            this.BuyStepPauseCommand.OnNext(new BuyStepPauseCommandCommand());
        }
        
        /// <summary>
        /// Publishes a fresh command. No subscription in Bind reacts to it, so neither state
        /// machine changes from this call.
        /// </summary>
        public virtual void ExecuteCreatePathObject()
        {
            this.CreatePathObject.OnNext(new CreatePathObjectCommand());
        }
        
        public virtual void ExecuteRemoveNullObject()
        {
            this.RemoveNullObject.OnNext(new RemoveNullObjectCommand());
        }
        
        /// <summary>
        /// Publishes on PlaybackStart, which Bind turns into StartPlayback.OnNext(true) on the
        /// playback machine.
        /// </summary>
        public virtual void ExecutePlaybackStart()
        {
            this.PlaybackStart.OnNext(new PlaybackStartCommand());
        }
        
        public virtual void ExecutePlaybackPause()
        {
            this.PlaybackPause.OnNext(new PlaybackPauseCommand());
        }
        
        public virtual void ExecutePlaybackResume()
        {
            this.PlaybackResume.OnNext(new PlaybackResumeCommand());
        }
        
        public virtual void ExecutePlaybackStop()
        {
            this.PlaybackStop.OnNext(new PlaybackStopCommand());
        }
        
        /// <summary>
        /// The command is created with no fields set, so this path carries no speed value of its
        /// own.
        /// </summary>
        public virtual void ExecutePlayBackSpeedSet()
        {
            this.PlayBackSpeedSet.OnNext(new PlayBackSpeedSetCommand());
        }
        
        public virtual void ExecuteInitGamePara()
        {
            this.InitGamePara.OnNext(new InitGameParaCommand());
        }
        
        public virtual void ExecuteGameEndLongTap()
        {
            this.GameEndLongTap.OnNext(new GameEndLongTapCommand());
        }
        
        /// <summary>
        /// Wraps the bool in the command. For example, ExecuteFullLimit(true) publishes a
        /// FullLimitCommand whose Argument is true.
        /// </summary>
        public virtual void ExecuteFullLimit(bool argument)
        {
            this.FullLimit.OnNext(new FullLimitCommand {
                        Argument = argument});
        }
        
        public virtual void ExecuteGetLootKeyList()
        {
            this.GetLootKeyList.OnNext(new GetLootKeyListCommand());
        }
        
        public virtual void ExecuteAddCombo()
        {
            this.AddCombo.OnNext(new AddComboCommand());
        }
        
        public virtual void ExecuteStageToNormal()
        {
            this.StageToNormal.OnNext(new StageToNormalCommand());
        }
        
        /// <summary>
        /// Same pattern as ExecuteFullLimit, with the bool placed in ReplayModeCommand.Argument.
        /// Bind subscribes nothing to this signal.
        /// </summary>
        public virtual void ExecuteReplayMode(bool argument)
        {
            this.ReplayMode.OnNext(new ReplayModeCommand {
                        Argument = argument});
        }
        
        public virtual void ExecuteRestartGame()
        {
            this.RestartGame.OnNext(new RestartGameCommand());
        }
        
        /// <summary>
        /// Publishes a KineticGainsCommand carrying the bool in Argument.
        /// </summary>
        public virtual void ExecuteKineticGains(bool argument)
        {
            this.KineticGains.OnNext(new KineticGainsCommand {
                        Argument = argument});
        }
        
        public virtual void ExecuteCollectOverToTip()
        {
            this.CollectOverToTip.OnNext(new CollectOverToTipCommand());
        }
        
        public virtual void ExecuteGotoBlackHole()
        {
            this.GotoBlackHole.OnNext(new GotoBlackHoleCommand());
        }
        
        /// <summary>
        /// Passes the string unchanged, null included, into GameMiscCMDCommand.Argument.
        /// </summary>
        public virtual void ExecuteGameMiscCMD(string argument)
        {
            this.GameMiscCMD.OnNext(new GameMiscCMDCommand {
                        Argument = argument});
        }
        
        /// <summary>
        /// Unlike the Execute methods above, this overload publishes the caller's own command
        /// instance, so subscribers see any fields the caller set, and a null argument would be
        /// published as null.
        /// </summary>
        public virtual void Execute(BreakPathObjectCommand argument)
        {
            this.BreakPathObject.OnNext(argument);
        }
        
        /// <summary>
        /// Forwards the caller's SwitchMainObjectSkillCommand unchanged to its signal.
        /// </summary>
        public virtual void Execute(SwitchMainObjectSkillCommand argument)
        {
            this.SwitchMainObjectSkill.OnNext(argument);
        }
        
        /// <summary>
        /// Forwards the caller's BreakSolidPathObjectCommand. FillCommands lists that command type
        /// as the parameter.
        /// </summary>
        public virtual void Execute(BreakSolidPathObjectCommand argument)
        {
            this.BreakSolidPathObject.OnNext(argument);
        }
        
        /// <summary>
        /// Forwards the caller's GameSprayGainsCommand unchanged to its signal.
        /// </summary>
        public virtual void Execute(GameSprayGainsCommand argument)
        {
            this.GameSprayGains.OnNext(argument);
        }
        
        /// <summary>
        /// You can optionally override this method in a partial class for the view model and add custom state serialization.  But remember to call base.Read(stream) to ensure base state is also serialized.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            // Base state is read before this class's keys.
            base.Read(stream);
            // Restores the flow machine by state name through the backing field. The name must be
            // one that Write produced from GameFlowState.Name.
            this._GameFlowStateProperty.SetState(stream.DeserializeString("GameFlowState"));
            // Object references and collections are read only when DeepSerialize is set. Otherwise
            // the current references stay and only the state names and plain values are restored.
            if (stream.DeepSerialize)
            {
                this.MainObject = stream.DeserializeObject<MainObjectViewModel>("MainObject");
            }
            if (stream.DeepSerialize)
            {
                this.WorldEdge = stream.DeserializeObject<WorldEdgeViewModel>("WorldEdge");
            }
            this._PlaybackStateProperty.SetState(stream.DeserializeString("PlaybackState"));
            if (stream.DeepSerialize)
            {
                this.Mechanism = stream.DeserializeObject<GameMechanismViewModel>("Mechanism");
            }
            // Plain values are read without any DeepSerialize check. Setting CurrentStep and
            // CurrentTime feeds the computations behind RemainStep and RemainTime, which are not
            // in the stream themselves.
            this.CurrentStep = stream.DeserializeInt("CurrentStep");
            this.CurrentStar = stream.DeserializeInt("CurrentStar");
            this.CurrentTime = stream.DeserializeInt("CurrentTime");
            this.CurrentScore = stream.DeserializeInt("CurrentScore");
            this.CurrentExp = stream.DeserializeInt("CurrentExp");
            if (stream.DeepSerialize)
            {
                this.CurrentPathObject = stream.DeserializeObject<PathObjectViewModel>("CurrentPathObject");
            }
            if (stream.DeepSerialize)
            {
                this.TrailObject = stream.DeserializeObject<TrailObjectViewModel>("TrailObject");
            }
            this.TrailEnabled = stream.DeserializeBool("TrailEnabled");
            this.SolidBreakEnabled = stream.DeserializeBool("SolidBreakEnabled");
            this.RemainExtraStep = stream.DeserializeInt("RemainExtraStep");
            this.RemainFeverTime = stream.DeserializeFloat("RemainFeverTime");
            this.FeverLevel = stream.DeserializeInt("FeverLevel");
            if (stream.DeepSerialize)
            {
                this.Gains = stream.DeserializeObject<GainStuffViewModel>("Gains");
            }
            this.StarScore = stream.DeserializeInt("StarScore");
            if (stream.DeepSerialize)
            {
                this.LastPathObjectNeedPay = stream.DeserializeObject<PathObjectViewModel>("LastPathObjectNeedPay");
            }
            if (stream.DeepSerialize)
            {
                this.GameLimit = stream.DeserializeObject<GameLimitViewModel>("GameLimit");
            }
            this.StopChangeStepText = stream.DeserializeBool("StopChangeStepText");
            this.CurrentTimeMilli = stream.DeserializeInt("CurrentTimeMilli");
            this.CreateRectMode = stream.DeserializeBool("CreateRectMode");
            this.CurrentFreeTime = stream.DeserializeInt("CurrentFreeTime");
            this.BHRemainTime = stream.DeserializeInt("BHRemainTime");
            if (stream.DeepSerialize)
            {
                // Clear comes before AddRange, so a deep read replaces the contents instead of
                // appending to them. The same pair is repeated for Collectables, Targets,
                // GainObjects and ComboCollection.
                this.PlayerGenerateds.Clear();
                this.PlayerGenerateds.AddRange(stream.DeserializeObjectArray<PathObjectViewModel>("PlayerGenerateds"));
            }
            if (stream.DeepSerialize)
            {
                this.Collectables.Clear();
                this.Collectables.AddRange(stream.DeserializeObjectArray<CollectableObjectViewModel>("Collectables"));
            }
            if (stream.DeepSerialize)
            {
                this.Targets.Clear();
                this.Targets.AddRange(stream.DeserializeObjectArray<TargetObjectViewModel>("Targets"));
            }
            if (stream.DeepSerialize)
            {
                this.GainObjects.Clear();
                this.GainObjects.AddRange(stream.DeserializeObjectArray<GainObjectViewModel>("GainObjects"));
            }
            if (stream.DeepSerialize)
            {
                this.ComboCollection.Clear();
                this.ComboCollection.AddRange(stream.DeserializeObjectArray<ComboViewModel>("ComboCollection"));
            }
        }
        
        /// <summary>
        /// You can optionally override this method in a partial class for the view model and add custom state serialization.  But remember to call base.Write(stream) to ensure base state is also serialized.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            // Keys are written in the same order and with the same DeepSerialize checks that Read
            // uses.
            base.Write(stream);
            // Writes the state's Name, which Read later hands back to SetState. Both machines must
            // hold a State here, because Name is read from it.
            stream.SerializeString("GameFlowState", this.GameFlowState.Name);
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("MainObject", this.MainObject);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("WorldEdge", this.WorldEdge);
            }
            stream.SerializeString("PlaybackState", this.PlaybackState.Name);
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("Mechanism", this.Mechanism);
            }
            // Scalar keys are written on every call. Together with the two state names, they are
            // all that a stream without DeepSerialize carries.
            stream.SerializeInt("CurrentStep", this.CurrentStep);
            stream.SerializeInt("CurrentStar", this.CurrentStar);
            stream.SerializeInt("CurrentTime", this.CurrentTime);
            stream.SerializeInt("CurrentScore", this.CurrentScore);
            stream.SerializeInt("CurrentExp", this.CurrentExp);
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("CurrentPathObject", this.CurrentPathObject);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("TrailObject", this.TrailObject);
            }
            stream.SerializeBool("TrailEnabled", this.TrailEnabled);
            stream.SerializeBool("SolidBreakEnabled", this.SolidBreakEnabled);
            stream.SerializeInt("RemainExtraStep", this.RemainExtraStep);
            stream.SerializeFloat("RemainFeverTime", this.RemainFeverTime);
            stream.SerializeInt("FeverLevel", this.FeverLevel);
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("Gains", this.Gains);
            }
            stream.SerializeInt("StarScore", this.StarScore);
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("LastPathObjectNeedPay", this.LastPathObjectNeedPay);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("GameLimit", this.GameLimit);
            }
            stream.SerializeBool("StopChangeStepText", this.StopChangeStepText);
            stream.SerializeInt("CurrentTimeMilli", this.CurrentTimeMilli);
            stream.SerializeBool("CreateRectMode", this.CreateRectMode);
            stream.SerializeInt("CurrentFreeTime", this.CurrentFreeTime);
            stream.SerializeInt("BHRemainTime", this.BHRemainTime);
            // Writes the same five collections that Read refills, using the same keys.
            // BreakSolidPointList is not written.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<PathObjectViewModel>("PlayerGenerateds", this.PlayerGenerateds);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<CollectableObjectViewModel>("Collectables", this.Collectables);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<TargetObjectViewModel>("Targets", this.Targets);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<GainObjectViewModel>("GainObjects", this.GainObjects);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<ComboViewModel>("ComboCollection", this.ComboCollection);
            }
        }
        
        /// <summary>
        /// Describes each signal under its name. ParameterType is void for parameterless commands,
        /// bool for FullLimit, ReplayMode and KineticGains, string for GameMiscCMD, and the command
        /// type itself for the four commands published through Execute overloads. The entries hold
        /// the Signal objects present at call time.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("StartGame", StartGame) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("WinGame", WinGame) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("LoseGame", LoseGame) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PauseGame", PauseGame) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ResumeGame", ResumeGame) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("EndGame", EndGame) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("CollectOver", CollectOver) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("BuyStepPauseCommand", BuyStepPauseCommand) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("CreatePathObject", CreatePathObject) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("RemoveNullObject", RemoveNullObject) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PlaybackStart", PlaybackStart) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PlaybackPause", PlaybackPause) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PlaybackResume", PlaybackResume) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PlaybackStop", PlaybackStop) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PlayBackSpeedSet", PlayBackSpeedSet) {
                        ParameterType = typeof(void)});
            // BreakPathObject's parameter type is its own command class, matching
            // Execute(BreakPathObjectCommand), which publishes the caller's instance.
            list.Add(new ViewModelCommandInfo("BreakPathObject", BreakPathObject) {
                        ParameterType = typeof(BreakPathObjectCommand)});
            list.Add(new ViewModelCommandInfo("SwitchMainObjectSkill", SwitchMainObjectSkill) {
                        ParameterType = typeof(SwitchMainObjectSkillCommand)});
            list.Add(new ViewModelCommandInfo("InitGamePara", InitGamePara) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("BreakSolidPathObject", BreakSolidPathObject) {
                        ParameterType = typeof(BreakSolidPathObjectCommand)});
            list.Add(new ViewModelCommandInfo("GameEndLongTap", GameEndLongTap) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GameSprayGains", GameSprayGains) {
                        ParameterType = typeof(GameSprayGainsCommand)});
            // FullLimit is registered with typeof(bool), matching ExecuteFullLimit's parameter.
            list.Add(new ViewModelCommandInfo("FullLimit", FullLimit) {
                        ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("GetLootKeyList", GetLootKeyList) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("AddCombo", AddCombo) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("StageToNormal", StageToNormal) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ReplayMode", ReplayMode) {
                        ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("RestartGame", RestartGame) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("KineticGains", KineticGains) {
                        ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("CollectOverToTip", CollectOverToTip) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GotoBlackHole", GotoBlackHole) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GameMiscCMD", GameMiscCMD) {
                        ParameterType = typeof(string)});
        }
        
        /// <summary>
        /// Registers the backing fields with four flags. The first flag is set for entries that
        /// hold view models, the second only for the six collections, the third for none, and the
        /// fourth only for RemainStep and RemainTime, the two values ResetRemainStep and
        /// ResetRemainTime pass to ToComputed.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The two computed values are registered first, each with only the last flag set.
            list.Add(new ViewModelPropertyInfo(_RemainStepProperty, false, false, false, true));
            list.Add(new ViewModelPropertyInfo(_RemainTimeProperty, false, false, false, true));
            // The machines are registered like plain values, with all four flags false.
            list.Add(new ViewModelPropertyInfo(_GameFlowStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MainObjectProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_WorldEdgeProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlaybackStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MechanismProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentStepProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentStarProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentExpProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentPathObjectProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TrailObjectProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TrailEnabledProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SolidBreakEnabledProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RemainExtraStepProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_RemainFeverTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_FeverLevelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GainsProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StarScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LastPathObjectNeedPayProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GameLimitProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StopChangeStepTextProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TutorialStageIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentTimeMilliProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CreateRectModeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_CurrentFreeTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BHRemainTimeProperty, false, false, false, false));
            // The five view-model collections set both the first and second flags. These are the
            // same five that Read and Write handle.
            list.Add(new ViewModelPropertyInfo(_PlayerGenerateds, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Collectables, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_Targets, true, true, false, false));
            // The Vector3 list sets only the collection flag, because its items are not view
            // models.
            list.Add(new ViewModelPropertyInfo(_BreakSolidPointList, false, true, false, false));
            list.Add(new ViewModelPropertyInfo(_GainObjects, true, true, false, false));
            list.Add(new ViewModelPropertyInfo(_ComboCollection, true, true, false, false));
        }
        
        /// <summary>
        /// Yields CurrentStepProperty as the only dependency of RemainStep. ResetRemainStep
        /// enumerates this once into an array, so an override that yields more properties takes
        /// effect only when ResetRemainStep runs.
        /// </summary>
        public virtual IEnumerable<IObservableProperty> GetRemainStepDependents()
        {
            yield return this.CurrentStepProperty;
            yield break;
        }
        
        /// <summary>
        /// Yields CurrentTimeProperty as the only dependency of RemainTime. Like the step version,
        /// it is read once per ResetRemainTime call.
        /// </summary>
        public virtual IEnumerable<IObservableProperty> GetRemainTimeDependents()
        {
            yield return this.CurrentTimeProperty;
            yield break;
        }
        
        /// <summary>
        /// Resets the computation engine
        /// </summary>
        public virtual void ResetRemainStep()
        {
            // Disposing the previous subscription first keeps a second call from leaving two
            // computations writing the same property. On the first call from Bind the field is
            // null and this step is skipped.
            if ((_RemainStepDisposable != null))
            {
                _RemainStepDisposable.Dispose();
            }
            // Attaches ComputeRemainStep to _RemainStepProperty with the current dependents.
            // DisposeWith(this) ties the subscription to this view model's disposal, and the
            // handle is kept so the next reset can drop it.
            _RemainStepDisposable = _RemainStepProperty.ToComputed(this.ComputeRemainStep, this.GetRemainStepDependents().ToArray()).DisposeWith(this);
        }
        
        /// <summary>
        /// Resets the computation engine
        /// </summary>
        public virtual void ResetRemainTime()
        {
            if ((_RemainTimeDisposable != null))
            {
                _RemainTimeDisposable.Dispose();
            }
            // Same steps as ResetRemainStep, with ComputeRemainTime and the dependents of
            // RemainTime.
            _RemainTimeDisposable = _RemainTimeProperty.ToComputed(this.ComputeRemainTime, this.GetRemainTimeDependents().ToArray()).DisposeWith(this);
        }
        
        /// <summary>
        /// Implement this method to provide the RemainStepproperty computation
        /// </summary>
        public virtual int ComputeRemainStep()
        {
            // The base result is a constant. For example, once CurrentStep is set to 5, the
            // computation still yields 0 for RemainStep until a derived class overrides this
            // method.
            return 0;
        }
        
        /// <summary>
        /// Implement this method to provide the RemainTimeproperty computation
        /// </summary>
        public virtual int ComputeRemainTime()
        {
            // Returns 0 in the base class, so RemainTime reads 0 whatever CurrentTime holds until
            // this method is overridden.
            return 0;
        }
    }
}
