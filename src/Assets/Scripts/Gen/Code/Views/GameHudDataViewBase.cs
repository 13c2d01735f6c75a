/*
 * Base view for the game HUD: it seeds a GameViewModel from serialized inspector values, listens
 * to four of the model's integer properties, and forwards HUD actions to the model as commands.
 * When the view model is initialized, plain values are copied straight across. Fields that hold
 * other views are turned into those views' view models through ViewService. Bind subscribes
 * RemainStep, CurrentTime, RemainExtraStep and FeverLevel to virtual handlers that are empty here,
 * and each subscription has its own serialized toggle. Every Execute method pushes a command onto
 * the matching stream of the model returned by Game, with that model as Sender, so a GameViewModel
 * must already be attached before any of them is called.
 */
using System;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using uFrame.Serialization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UniRx;
using UnityEngine.UI;
using uFrame.MVVM.Bindings;
namespace RenleDor.AEX
{
    /// <summary>
    /// Base Class for GameHudDataView
    /// </summary>
    public class GameHudDataViewBase : ViewBase 
    {
        /// <summary>
        /// Seed value only: InitializeViewModel resolves this view to its view model and stores it
        /// in GameViewModel.MainObject. It is hidden from Unity's default inspector and tagged with
        /// the "View Model Properties" group like the other seed fields.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public ViewBase _MainObject;
        /// <summary>
        /// Resolved the same way as _MainObject, but it only lands in WorldEdge if the fetched
        /// model is a WorldEdgeViewModel.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public ViewBase _WorldEdge;
        /// <summary>
        /// Resolved to a GameMechanismViewModel for the Mechanism property; a view whose model has
        /// another type leaves Mechanism null.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public ViewBase _Mechanism;
        /// <summary>
        /// Copied unchanged into CurrentStep during InitializeViewModel; nothing in this class
        /// reads it after that.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public Int32 _CurrentStep;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public Int32 _CurrentStar;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public Int32 _CurrentTime;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public Int32 _CurrentScore;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public Int32 _CurrentExp;
        /// <summary>
        /// Resolved to a PathObjectViewModel; _LastPathObjectNeedPay expects the same model type.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public ViewBase _CurrentPathObject;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public ViewBase _TrailObject;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public Boolean _TrailEnabled;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public Boolean _SolidBreakEnabled;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public Int32 _RemainExtraStep;
        /// <summary>
        /// The only Single seed; it is copied as is into RemainFeverTime, while the other numeric
        /// seeds are Int32.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public Single _RemainFeverTime;
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public Int32 _FeverLevel;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public ViewBase _Gains;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public Int32 _StarScore;
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public ViewBase _LastPathObjectNeedPay;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public ViewBase _GameLimit;
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public Boolean _StopChangeStepText;
        /// <summary>
        /// Copied even when null or empty; nothing here checks the value.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public String _TutorialStageId;
        /// <summary>
        /// Seeded separately from _CurrentTime; this class does nothing to keep the two consistent
        /// with each other.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public Int32 _CurrentTimeMilli;
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public Boolean _CreateRectMode;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public Int32 _CurrentFreeTime;
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public Int32 _BHRemainTime;
        /// <summary>
        /// The third argument of the RemainStep binding in Bind. FormerlySerializedAs lets a value
        /// saved under the lowercase-o field name load into this field, so existing scenes and
        /// prefabs keep their setting.
        /// </summary>
        [FormerlySerializedAs("_RemainSteponlyWhenChanged")]
        [HideInInspector]
        [UFGroup("RemainStep")]
        [SerializeField]
        protected Boolean _RemainStepOnlyWhenChanged;
        /// <summary>
        /// Passed to the CurrentTime binding in Bind; the attribute keeps values stored under the
        /// older field name.
        /// </summary>
        [FormerlySerializedAs("_CurrentTimeonlyWhenChanged")]
        [UFGroup("CurrentTime")]
        [SerializeField]
        [HideInInspector]
        protected Boolean _CurrentTimeOnlyWhenChanged;
        /// <summary>
        /// Passed to the RemainExtraStep binding; loads from the older name in the same way.
        /// </summary>
        [FormerlySerializedAs("_RemainExtraSteponlyWhenChanged")]
        [UFGroup("RemainExtraStep")]
        [SerializeField]
        [HideInInspector]
        protected Boolean _RemainExtraStepOnlyWhenChanged;
        /// <summary>
        /// Passed to the FeverLevel binding; loads from the older name in the same way.
        /// </summary>
        [HideInInspector]
        [FormerlySerializedAs("_FeverLevelonlyWhenChanged")]
        [UFGroup("FeverLevel")]
        [SerializeField]
        protected Boolean _FeverLevelOnlyWhenChanged;
        /// <summary>
        /// The binding toggles default to true, so all four property bindings are active unless
        /// cleared in the inspector. They are read only inside Bind, so changing one later does not
        /// add or remove a subscription that already exists.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("RemainStep")]
        public bool _BindRemainStep = true;
        [UFToggleGroup("CurrentTime")]
        [HideInInspector]
        public bool _BindCurrentTime = true;
        [HideInInspector]
        [UFToggleGroup("RemainExtraStep")]
        public bool _BindRemainExtraStep = true;
        [UFToggleGroup("FeverLevel")]
        [HideInInspector]
        public bool _BindFeverLevel = true;
        
        /// <summary>
        /// Default Identifier for GameHudDataView
        /// </summary>
        public override string DefaultIdentifier
        { 
            // Defers entirely to the base class, so whatever identifier rule ViewBase applies is
            // the one this view uses.
            get{return base.DefaultIdentifier;}
        }
        
        /// <summary>
        /// ViewModel Type for GameHudDataView
        /// </summary>
        public override Type ViewModelType
        { 
            // Tells the framework which model type this view expects. This must agree with the
            // casts in Game and InitializeViewModel, because a model of any other type makes those
            // casts throw InvalidCastException.
            get{return typeof(GameViewModel);}
        }
        
        /// <summary>
        /// ViewModel for GameHudDataView
        /// </summary>
        public GameViewModel Game
        { 
            // A plain cast of ViewModelObject. If no model is attached, it returns null and every
            // Execute method then throws NullReferenceException when it reaches Game.StartGame and
            // the other streams. A model of the wrong type throws InvalidCastException here
            // instead.
            get{return (GameViewModel)ViewModelObject;}
        }
        
        /// <summary>
        /// Initialize the ViewModel
        /// </summary>
        /// <param name="model">The model to initialize</param>
        protected override void InitializeViewModel(ViewModel model)
        {
            // Base initialization runs first, and the assignments below come after it in the same
            // call.
            base.InitializeViewModel(model);
            var viewModel = (GameViewModel)model;
             // Reference seeds follow one pattern. A null field stays null. Otherwise the view's
             // model is fetched and cast with "as", so a fetched model of the wrong type also
             // yields null instead of throwing.
             viewModel.MainObject = (this._MainObject == null) ? null : ViewService.FetchViewModel(this._MainObject) as MainObjectViewModel;    
             viewModel.WorldEdge = (this._WorldEdge == null) ? null : ViewService.FetchViewModel(this._WorldEdge) as WorldEdgeViewModel;    
             viewModel.Mechanism = (this._Mechanism == null) ? null : ViewService.FetchViewModel(this._Mechanism) as GameMechanismViewModel;    
                         // Value seeds are copied directly; for example, an inspector value of 5
                         // in _CurrentStep makes CurrentStep 5 before any binding runs.
                         viewModel.CurrentStep = this._CurrentStep;
                         viewModel.CurrentStar = this._CurrentStar;
                         viewModel.CurrentTime = this._CurrentTime;
                         viewModel.CurrentScore = this._CurrentScore;
                         viewModel.CurrentExp = this._CurrentExp;
             // Same null-or-fetch pattern, applied to the current path object view.
             viewModel.CurrentPathObject = (this._CurrentPathObject == null) ? null : ViewService.FetchViewModel(this._CurrentPathObject) as PathObjectViewModel;    
             viewModel.TrailObject = (this._TrailObject == null) ? null : ViewService.FetchViewModel(this._TrailObject) as TrailObjectViewModel;    
                         viewModel.TrailEnabled = this._TrailEnabled;
                         viewModel.SolidBreakEnabled = this._SolidBreakEnabled;
                         viewModel.RemainExtraStep = this._RemainExtraStep;
                         viewModel.RemainFeverTime = this._RemainFeverTime;
                         viewModel.FeverLevel = this._FeverLevel;
             // Gains is set only when the referenced view's model is a GainStuffViewModel.
             viewModel.Gains = (this._Gains == null) ? null : ViewService.FetchViewModel(this._Gains) as GainStuffViewModel;    
                         viewModel.StarScore = this._StarScore;
             // Uses the same PathObjectViewModel type as CurrentPathObject, so both properties may
             // point at one model if both fields reference the same view.
             viewModel.LastPathObjectNeedPay = (this._LastPathObjectNeedPay == null) ? null : ViewService.FetchViewModel(this._LastPathObjectNeedPay) as PathObjectViewModel;    
             // The last reference seed; a null _GameLimit leaves GameLimit null.
             viewModel.GameLimit = (this._GameLimit == null) ? null : ViewService.FetchViewModel(this._GameLimit) as GameLimitViewModel;    
                         viewModel.StopChangeStepText = this._StopChangeStepText;
                         viewModel.TutorialStageId = this._TutorialStageId;
                         viewModel.CurrentTimeMilli = this._CurrentTimeMilli;
                         viewModel.CreateRectMode = this._CreateRectMode;
                         viewModel.CurrentFreeTime = this._CurrentFreeTime;
                         // BHRemainTime is the final seed copied; the order of these assignments
                         // is also the order in which each property receives its value.
                         viewModel.BHRemainTime = this._BHRemainTime;
        }
        
        /// <summary>
        /// The method is called when binding the View.
        /// </summary>
        public override void Bind ()
        {
            // Base bindings are set up before the four property bindings below.
            base.Bind ();
            if (_BindRemainStep)
            {
                // Subscribes RemainStepChanged to the model's RemainStep property. The serialized
                // flag goes in as the third argument, so this behaviour is set per property from
                // the inspector.
                this.BindProperty<Int32>(Game.RemainStepProperty, RemainStepChanged, _RemainStepOnlyWhenChanged);
            }
            if (_BindCurrentTime)
            {
                // Same pattern for CurrentTime; its handler receives the new Int32 value.
                this.BindProperty<Int32>(Game.CurrentTimeProperty, CurrentTimeChanged, _CurrentTimeOnlyWhenChanged);
            }
            if (_BindRemainExtraStep)
            {
                // Same pattern for RemainExtraStep.
                this.BindProperty<Int32>(Game.RemainExtraStepProperty, RemainExtraStepChanged, _RemainExtraStepOnlyWhenChanged);
            }
            if (_BindFeverLevel)
            {
                // Same pattern for FeverLevel, which is the last of the four bindings.
                this.BindProperty<Int32>(Game.FeverLevelProperty, FeverLevelChanged, _FeverLevelOnlyWhenChanged);
            }
        }
        /// <summary>
        /// Empty on purpose at this level; a subclass overrides it to react to RemainStep values
        /// delivered by the binding in Bind.
        /// </summary>
        public virtual void RemainStepChanged (Int32 arg1)
        {}
        /// <summary>
        /// Receives CurrentTime values; it only runs when _BindCurrentTime was true at bind time.
        /// </summary>
        public virtual void CurrentTimeChanged (Int32 arg1)
        {}
        /// <summary>
        /// Receives RemainExtraStep values from its binding.
        /// </summary>
        public virtual void RemainExtraStepChanged (Int32 arg1)
        {}
        /// <summary>
        /// Receives FeverLevel values from its binding.
        /// </summary>
        public virtual void FeverLevelChanged (Int32 arg1)
        {}
        
        /// <summary>
        /// Parameterless form: it builds a fresh command on every call, sets only Sender to the
        /// current model, and hands it to the model's StartGame stream through OnNext. Whoever
        /// subscribes to that stream receives it.
        /// </summary>
        public virtual void ExecuteStartGame()
        {
            Game.StartGame.OnNext(new StartGameCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Same pattern for WinGame; each call sends a new WinGameCommand.
        /// </summary>
        public virtual void ExecuteWinGame()
        {
            Game.WinGame.OnNext(new WinGameCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Same pattern for LoseGame.
        /// </summary>
        public virtual void ExecuteLoseGame()
        {
            Game.LoseGame.OnNext(new LoseGameCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Same pattern for PauseGame.
        /// </summary>
        public virtual void ExecutePauseGame()
        {
            Game.PauseGame.OnNext(new PauseGameCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Same pattern for ResumeGame.
        /// </summary>
        public virtual void ExecuteResumeGame()
        {
            Game.ResumeGame.OnNext(new ResumeGameCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Same pattern for EndGame.
        /// </summary>
        public virtual void ExecuteEndGame()
        {
            Game.EndGame.OnNext(new EndGameCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Same pattern for CollectOver.
        /// </summary>
        public virtual void ExecuteCollectOver()
        {
            Game.CollectOver.OnNext(new CollectOverCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// The command type is named BuyStepPauseCommandCommand, and the stream is
        /// BuyStepPauseCommand.
        /// </summary>
        public virtual void ExecuteBuyStepPauseCommand()
        {
            Game.BuyStepPauseCommand.OnNext(new BuyStepPauseCommandCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Same pattern for CreatePathObject.
        /// </summary>
        public virtual void ExecuteCreatePathObject()
        {
            Game.CreatePathObject.OnNext(new CreatePathObjectCommand()
            {
                
                Sender = Game
            });
        }
        
        public virtual void ExecuteRemoveNullObject()
        {
            Game.RemoveNullObject.OnNext(new RemoveNullObjectCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// The playback commands use the same pattern, and each one goes to its own stream.
        /// </summary>
        public virtual void ExecutePlaybackStart()
        {
            Game.PlaybackStart.OnNext(new PlaybackStartCommand()
            {
                
                Sender = Game
            });
        }
        
        public virtual void ExecutePlaybackPause()
        {
            Game.PlaybackPause.OnNext(new PlaybackPauseCommand()
            {
                
                Sender = Game
            });
        }
        
        public virtual void ExecutePlaybackResume()
        {
            Game.PlaybackResume.OnNext(new PlaybackResumeCommand()
            {
                
                Sender = Game
            });
        }
        
        public virtual void ExecutePlaybackStop()
        {
            Game.PlaybackStop.OnNext(new PlaybackStopCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// No speed value is set here; a caller that needs one uses the overload that takes a
        /// prepared command.
        /// </summary>
        public virtual void ExecutePlayBackSpeedSet()
        {
            Game.PlayBackSpeedSet.OnNext(new PlayBackSpeedSetCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Same pattern for InitGamePara.
        /// </summary>
        public virtual void ExecuteInitGamePara()
        {
            Game.InitGamePara.OnNext(new InitGameParaCommand()
            {
                
                Sender = Game
            });
        }
        
        public virtual void ExecuteGameEndLongTap()
        {
            Game.GameEndLongTap.OnNext(new GameEndLongTapCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Same pattern for GetLootKeyList.
        /// </summary>
        public virtual void ExecuteGetLootKeyList()
        {
            Game.GetLootKeyList.OnNext(new GetLootKeyListCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Each call sends one AddComboCommand; calling it twice sends two.
        /// </summary>
        public virtual void ExecuteAddCombo()
        {
            Game.AddCombo.OnNext(new AddComboCommand()
            {
                
                Sender = Game
            });
        }
        
        public virtual void ExecuteStageToNormal()
        {
            Game.StageToNormal.OnNext(new StageToNormalCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Same pattern for RestartGame.
        /// </summary>
        public virtual void ExecuteRestartGame()
        {
            Game.RestartGame.OnNext(new RestartGameCommand()
            {
                
                Sender = Game
            });
        }
        
        public virtual void ExecuteCollectOverToTip()
        {
            Game.CollectOverToTip.OnNext(new CollectOverToTipCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// The last parameterless command; same pattern for GotoBlackHole.
        /// </summary>
        public virtual void ExecuteGotoBlackHole()
        {
            Game.GotoBlackHole.OnNext(new GotoBlackHoleCommand()
            {
                
                Sender = Game
            });
        }
        
        /// <summary>
        /// Overload for a caller-built command, which lets the caller fill fields the parameterless
        /// form leaves at their defaults. It overwrites the command's Sender with the current
        /// model, changing the caller's own object, before passing it on.
        /// </summary>
        public virtual void ExecuteStartGame(StartGameCommand command)
        {
            command.Sender = Game;
            Game.StartGame.OnNext(command);
        }
        
        /// <summary>
        /// Same forwarding for WinGame; any Sender the caller set is replaced.
        /// </summary>
        public virtual void ExecuteWinGame(WinGameCommand command)
        {
            command.Sender = Game;
            Game.WinGame.OnNext(command);
        }
        
        public virtual void ExecuteLoseGame(LoseGameCommand command)
        {
            command.Sender = Game;
            Game.LoseGame.OnNext(command);
        }
        
        public virtual void ExecutePauseGame(PauseGameCommand command)
        {
            command.Sender = Game;
            Game.PauseGame.OnNext(command);
        }
        
        public virtual void ExecuteResumeGame(ResumeGameCommand command)
        {
            command.Sender = Game;
            Game.ResumeGame.OnNext(command);
        }
        
        public virtual void ExecuteEndGame(EndGameCommand command)
        {
            command.Sender = Game;
            Game.EndGame.OnNext(command);
        }
        
        public virtual void ExecuteCollectOver(CollectOverCommand command)
        {
            command.Sender = Game;
            Game.CollectOver.OnNext(command);
        }
        
        /// <summary>
        /// Forwards a caller-built BuyStepPauseCommandCommand after stamping Sender.
        /// </summary>
        public virtual void ExecuteBuyStepPauseCommand(BuyStepPauseCommandCommand command)
        {
            command.Sender = Game;
            Game.BuyStepPauseCommand.OnNext(command);
        }
        
        public virtual void ExecuteCreatePathObject(CreatePathObjectCommand command)
        {
            command.Sender = Game;
            Game.CreatePathObject.OnNext(command);
        }
        
        public virtual void ExecuteRemoveNullObject(RemoveNullObjectCommand command)
        {
            command.Sender = Game;
            Game.RemoveNullObject.OnNext(command);
        }
        
        public virtual void ExecutePlaybackStart(PlaybackStartCommand command)
        {
            command.Sender = Game;
            Game.PlaybackStart.OnNext(command);
        }
        
        public virtual void ExecutePlaybackPause(PlaybackPauseCommand command)
        {
            command.Sender = Game;
            Game.PlaybackPause.OnNext(command);
        }
        
        public virtual void ExecutePlaybackResume(PlaybackResumeCommand command)
        {
            command.Sender = Game;
            Game.PlaybackResume.OnNext(command);
        }
        
        public virtual void ExecutePlaybackStop(PlaybackStopCommand command)
        {
            command.Sender = Game;
            Game.PlaybackStop.OnNext(command);
        }
        
        /// <summary>
        /// Lets a caller send a PlayBackSpeedSetCommand whose fields it has already filled.
        /// </summary>
        public virtual void ExecutePlayBackSpeedSet(PlayBackSpeedSetCommand command)
        {
            command.Sender = Game;
            Game.PlayBackSpeedSet.OnNext(command);
        }
        
        /// <summary>
        /// In this class, BreakPathObject can be sent only through this overload, so callers must
        /// supply the command object.
        /// </summary>
        public virtual void ExecuteBreakPathObject(BreakPathObjectCommand command)
        {
            command.Sender = Game;
            Game.BreakPathObject.OnNext(command);
        }
        
        /// <summary>
        /// Also offered only in this command-taking form here.
        /// </summary>
        public virtual void ExecuteSwitchMainObjectSkill(SwitchMainObjectSkillCommand command)
        {
            command.Sender = Game;
            Game.SwitchMainObjectSkill.OnNext(command);
        }
        
        public virtual void ExecuteInitGamePara(InitGameParaCommand command)
        {
            command.Sender = Game;
            Game.InitGamePara.OnNext(command);
        }
        
        /// <summary>
        /// Command-only form, like BreakPathObject.
        /// </summary>
        public virtual void ExecuteBreakSolidPathObject(BreakSolidPathObjectCommand command)
        {
            command.Sender = Game;
            Game.BreakSolidPathObject.OnNext(command);
        }
        
        public virtual void ExecuteGameEndLongTap(GameEndLongTapCommand command)
        {
            command.Sender = Game;
            Game.GameEndLongTap.OnNext(command);
        }
        
        /// <summary>
        /// Command-only form; Sender is stamped the same way.
        /// </summary>
        public virtual void ExecuteGameSprayGains(GameSprayGainsCommand command)
        {
            command.Sender = Game;
            Game.GameSprayGains.OnNext(command);
        }
        
        /// <summary>
        /// FullLimit can also be sent from a bare Boolean through the overload further down.
        /// </summary>
        public virtual void ExecuteFullLimit(FullLimitCommand command)
        {
            command.Sender = Game;
            Game.FullLimit.OnNext(command);
        }
        
        public virtual void ExecuteGetLootKeyList(GetLootKeyListCommand command)
        {
            command.Sender = Game;
            Game.GetLootKeyList.OnNext(command);
        }
        
        public virtual void ExecuteAddCombo(AddComboCommand command)
        {
            command.Sender = Game;
            Game.AddCombo.OnNext(command);
        }
        
        public virtual void ExecuteStageToNormal(StageToNormalCommand command)
        {
            command.Sender = Game;
            Game.StageToNormal.OnNext(command);
        }
        
        /// <summary>
        /// Forwards a caller-built ReplayModeCommand; a Boolean overload exists below as well.
        /// </summary>
        public virtual void ExecuteReplayMode(ReplayModeCommand command)
        {
            command.Sender = Game;
            Game.ReplayMode.OnNext(command);
        }
        
        public virtual void ExecuteRestartGame(RestartGameCommand command)
        {
            command.Sender = Game;
            Game.RestartGame.OnNext(command);
        }
        
        public virtual void ExecuteKineticGains(KineticGainsCommand command)
        {
            command.Sender = Game;
            Game.KineticGains.OnNext(command);
        }
        
        public virtual void ExecuteCollectOverToTip(CollectOverToTipCommand command)
        {
            command.Sender = Game;
            Game.CollectOverToTip.OnNext(command);
        }
        
        public virtual void ExecuteGotoBlackHole(GotoBlackHoleCommand command)
        {
            command.Sender = Game;
            Game.GotoBlackHole.OnNext(command);
        }
        
        /// <summary>
        /// Forwards a caller-built GameMiscCMDCommand; the string overload below builds one
        /// instead.
        /// </summary>
        public virtual void ExecuteGameMiscCMD(GameMiscCMDCommand command)
        {
            command.Sender = Game;
            Game.GameMiscCMD.OnNext(command);
        }
        
        /// <summary>
        /// Boolean form: it wraps the value as the command's Argument along with Sender. For
        /// example, ExecuteFullLimit(true) sends a FullLimitCommand whose Argument is true.
        /// </summary>
        public virtual void ExecuteFullLimit(Boolean arg)
        {
            Game.FullLimit.OnNext(new FullLimitCommand()
            {
                Argument = arg,
                Sender = Game
            });
        }
        
        /// <summary>
        /// Wraps the flag as Argument of a new ReplayModeCommand.
        /// </summary>
        public virtual void ExecuteReplayMode(Boolean arg)
        {
            Game.ReplayMode.OnNext(new ReplayModeCommand()
            {
                Argument = arg,
                Sender = Game
            });
        }
        
        /// <summary>
        /// Wraps the flag as Argument of a new KineticGainsCommand.
        /// </summary>
        public virtual void ExecuteKineticGains(Boolean arg)
        {
            Game.KineticGains.OnNext(new KineticGainsCommand()
            {
                Argument = arg,
                Sender = Game
            });
        }
        
        /// <summary>
        /// String form: the text is passed unchanged as Argument, and null is forwarded as is.
        /// </summary>
        public virtual void ExecuteGameMiscCMD(System.String arg)
        {
            Game.GameMiscCMD.OnNext(new GameMiscCMDCommand()
            {
                Argument = arg,
                Sender = Game
            });
        }
    }
}
