/*
 * Declares the data-carrying command types used with this program's view models, and a base
 * controller that routes commands from game view models into hooks that derived controllers can
 * override. Each command either carries no data or wraps plain fields in get/set properties that
 * do no validation. When the framework initializes a GameViewModel, InitializeGame points each
 * command's Action at a handler and then registers the view model in the injected "Game" manager.
 * DisposingViewModel removes it from that manager again. Each handler casts the command's Sender
 * to GameViewModel and forwards it to a virtual hook, sometimes with the whole command or its
 * Argument; the hooks are empty here. The manager must be injected before Initialize,
 * DisposingViewModel or GameViewModels runs.
 */
using UnityEngine;
using System.Collections;
using uFrame.Kernel;
using uFrame.MVVM;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM.Services;
using System;

namespace RenleDor.AEX
{

    /// <summary>
    /// Marker command with no payload: its type alone identifies the request, so a handler for it
    /// needs nothing but the sender.
    /// </summary>
    public class MainObject_SkillDrop_ToPrimarySpiritCommand  : uFrame.MVVM.ViewModelCommand
    {
    }

    /// <summary>
    /// Carries which main-object skill to switch to. SwitchMainObjectSkillHandler passes this whole
    /// command to SwitchMainObjectSkill, so an override reads SkillType from it.
    /// </summary>
    public class SwitchMainObjectSkillCommand  : ViewModelCommand
    {
        
        private MainObjectSkillType _SkillType;
        
        public SwitchMainObjectSkillCommand()
            : base() {
        }
        
        public MainObjectSkillType SkillType
        {
            get
            {
                return _SkillType;
            }
            set
            {
                _SkillType = value;
            }
        }
    }

    public class Mark4RecordingCommand  : ViewModelCommand
    {
    }

    public class TrailMark4RecordingCommand  : ViewModelCommand
    {
    }

    /// <summary>
    /// Names the path object to act on. BreakSolidPathObjectHandler hands the full command to
    /// BreakSolidPathObject, and TargetPathObject stays null if the raiser never set it, since
    /// nothing here checks it.
    /// </summary>
    public class BreakSolidPathObjectCommand  : ViewModelCommand
    {
        
        private PathObjectViewModel _TargetPathObject;
        
        public BreakSolidPathObjectCommand()
            : base() {
        }
        
        public PathObjectViewModel TargetPathObject
        {
            get
            {
                return _TargetPathObject;
            }
            set
            {
                _TargetPathObject = value;
            }
        }
    }

    /// <summary>
    /// Same payload shape as BreakSolidPathObjectCommand but a separate type, so the framework
    /// treats the two as distinct commands.
    /// </summary>
    public class SolidPathObjectBreakCommand  : ViewModelCommand
    {
        
        private PathObjectViewModel _TargetPathObject;
        
        public SolidPathObjectBreakCommand()
            : base() {
        }
        
        public PathObjectViewModel TargetPathObject
        {
            get
            {
                return _TargetPathObject;
            }
            set
            {
                _TargetPathObject = value;
            }
        }
    }

    /// <summary>
    /// Describes a circle by centre and radius, plus two independent flags. The setters store
    /// values as given, so a zero or negative Radius, and any combination of IsClear and IsCreate,
    /// reach the consumer unchanged.
    /// </summary>
    public class CreateCirclePathCommand  : ViewModelCommand
    {
        
        private Vector2 _Centre;
        
        private Single _Radius;
        
        private Boolean _IsClear;
        
        private Boolean _IsCreate;
        
        public CreateCirclePathCommand()
            : base() {
        }
        
        public Vector2 Centre
        {
            get
            {
                return _Centre;
            }
            set
            {
                _Centre = value;
            }
        }
        
        public Single Radius
        {
            get
            {
                return _Radius;
            }
            set
            {
                _Radius = value;
            }
        }
        
        public Boolean IsClear
        {
            get
            {
                return _IsClear;
            }
            set
            {
                _IsClear = value;
            }
        }
        
        public Boolean IsCreate
        {
            get
            {
                return _IsCreate;
            }
            set
            {
                _IsCreate = value;
            }
        }
    }

    /// <summary>
    /// Circle parameters plus an Enabled switch. As with CreateCirclePathCommand, nothing
    /// constrains Radius, so a consumer must handle zero or negative values itself.
    /// </summary>
    public class SetPathLengthTipCircleCommand  : ViewModelCommand
    {
        
        private Vector2 _Centre;
        
        private Single _Radius;
        
        private Boolean _Enabled;
        
        public SetPathLengthTipCircleCommand()
            : base() {
        }
        
        public Vector2 Centre
        {
            get
            {
                return _Centre;
            }
            set
            {
                _Centre = value;
            }
        }
        
        public Single Radius
        {
            get
            {
                return _Radius;
            }
            set
            {
                _Radius = value;
            }
        }
        
        public Boolean Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
            }
        }
    }

    public class BeGainedCommand  : ViewModelCommand
    {
    }

    public class ShineCommand  : ViewModelCommand
    {
    }

    public class GameSprayGainsCommand  : ViewModelCommand
    {
    }

    public class LoadFromTiiSettingCommand  : ViewModelCommand
    {
    }

    /// <summary>
    /// Carries a FaceToEnum value. MainObjectControllerBase.SnailFaceToHandler forwards the entire
    /// command to SnailFaceTo, where an override reads FaceTo.
    /// </summary>
    public class SnailFaceToCommand  : ViewModelCommand
    {
        
        private FaceToEnum _FaceTo;
        
        public SnailFaceToCommand()
            : base() {
        }
        
        public FaceToEnum FaceTo
        {
            get
            {
                return _FaceTo;
            }
            set
            {
                _FaceTo = value;
            }
        }
    }

    public class ComboInCommand  : ViewModelCommand
    {
    }

    public class ComboOutCommand  : ViewModelCommand
    {
    }

    public class ComboOutQuickCommand  : ViewModelCommand
    {
    }

    public class PreformResurrectCommand  : ViewModelCommand
    {
    }

    public class MainObjectPassedCommand  : ViewModelCommand
    {
    }

    public class GizmoPortalInitCommand  : ViewModelCommand
    {
    }

    /// <summary>
    /// Holds two finger positions and an action type. Neither position is ordered or clamped
    /// relative to the other, so a consumer must handle FingerAPos lying on either side of
    /// FingerBPos.
    /// </summary>
    public class CreateRectPathCommand  : ViewModelCommand
    {
        
        private Vector3 _FingerAPos;
        
        private Vector3 _FingerBPos;
        
        private CreateRectActionType _ActionType;
        
        public CreateRectPathCommand()
            : base() {
        }
        
        public Vector3 FingerAPos
        {
            get
            {
                return _FingerAPos;
            }
            set
            {
                _FingerAPos = value;
            }
        }
        
        public Vector3 FingerBPos
        {
            get
            {
                return _FingerBPos;
            }
            set
            {
                _FingerBPos = value;
            }
        }
        
        public CreateRectActionType ActionType
        {
            get
            {
                return _ActionType;
            }
            set
            {
                _ActionType = value;
            }
        }
    }

    /// <summary>
    /// Free-form string command consumed by MainObjectControllerBase.MiscCMDHandler, which passes
    /// the whole object on; cmd is null until set.
    /// </summary>
    public class MiscCMDCommand  : ViewModelCommand
    {
        
        private System.String _cmd;
        
        public MiscCMDCommand()
            : base() {
        }
        
        public System.String cmd
        {
            get
            {
                return _cmd;
            }
            set
            {
                _cmd = value;
            }
        }
    }


    /// <summary>
    /// Every member is virtual, so a subclass can override hooks or handlers one at a time.
    /// Overriding a handler bypasses the hook that handler would otherwise call.
    /// </summary>
    public class GameControllerBase : uFrame.MVVM.Controller
    {
        
        /// <summary>
        /// Backing field for the manager that tracks each GameViewModel passed through
        /// InitializeGame. It is null until injection, so Initialize, DisposingViewModel and
        /// GameViewModels depend on it being set first.
        /// </summary>
        private uFrame.MVVM.IViewModelManager _GameViewModelManager;
        
        private LevelManagerViewModel _LevelManager;
        
        public GameControllerBase()
            : base() {
        }
        
		/// <summary>
		/// Resolved by the uFrame container under the name "Game", so the binding must be
		/// registered with exactly that name.
		/// </summary>
		[uFrame.IOC.Inject("Game")]
        public uFrame.MVVM.IViewModelManager GameViewModelManager
        {
            
			get
            {
                return _GameViewModelManager;
            }
            set
            {
                _GameViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Resolved under the name "LevelManager"; a binding registered under any other name leaves
        /// this property unset.
        /// </summary>
        [uFrame.IOC.Inject("LevelManager")]
        public LevelManagerViewModel LevelManager
        {
            
			get
            {
                return _LevelManager;
            }
            set
            {
                _LevelManager = value;
            }
        }
        
        /// <summary>
        /// OfType is lazy, so each enumeration reflects the manager's current contents. For
        /// example, a manager holding three view models, two of them GameViewModel, yields two, and
        /// any added later appear on the next pass.
        /// </summary>
        public System.Collections.Generic.IEnumerable<GameViewModel> GameViewModels
        {
            get
            {
                return GameViewModelManager.OfType<GameViewModel>();
            }
        }
        
        /// <summary>
        /// Only defers to the framework base; it remains an override point for subclasses.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }
        
        /// <summary>
        /// Runs the framework's base initialization first, then the game-specific wiring. The
        /// explicit cast throws InvalidCastException if a view model of another type is passed in.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeGame(((GameViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Passes a new GUID string to Create as the identifier, so each call requests a separately
        /// identified instance. The cast throws if Create returns anything other than a
        /// GameViewModel.
        /// </summary>
        public virtual GameViewModel CreateGame()
        {
            return ((GameViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Builds a bare GameViewModel constructed with this controller's EventAggregator, so both
        /// share the same aggregator.
        /// </summary>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GameViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Binds each command's Action before the view model is added to the manager, so any
        /// instance later found through GameViewModels already routes its commands. Dropping one of
        /// these lines leaves that command without an Action.
        /// </summary>
        public virtual void InitializeGame(GameViewModel viewModel)
        {
            viewModel.StartGame.Action = StartGameHandler;
            viewModel.WinGame.Action = WinGameHandler;
            viewModel.LoseGame.Action = LoseGameHandler;
            viewModel.PauseGame.Action = PauseGameHandler;
            viewModel.ResumeGame.Action = ResumeGameHandler;
            viewModel.EndGame.Action = EndGameHandler;
            viewModel.CollectOver.Action = CollectOverHandler;
            viewModel.BuyStepPauseCommand.Action = BuyStepPauseCommandHandler;
            viewModel.CreatePathObject.Action = CreatePathObjectHandler;
            viewModel.RemoveNullObject.Action = RemoveNullObjectHandler;
            viewModel.PlaybackStart.Action = PlaybackStartHandler;
            viewModel.PlaybackPause.Action = PlaybackPauseHandler;
            viewModel.PlaybackResume.Action = PlaybackResumeHandler;
            viewModel.PlaybackStop.Action = PlaybackStopHandler;
            viewModel.PlayBackSpeedSet.Action = PlayBackSpeedSetHandler;
            viewModel.BreakPathObject.Action = BreakPathObjectHandler;
            viewModel.SwitchMainObjectSkill.Action = SwitchMainObjectSkillHandler;
            viewModel.InitGamePara.Action = InitGameParaHandler;
            viewModel.BreakSolidPathObject.Action = BreakSolidPathObjectHandler;
            viewModel.GameEndLongTap.Action = GameEndLongTapHandler;
            viewModel.GameSprayGains.Action = GameSprayGainsHandler;
            viewModel.FullLimit.Action = FullLimitHandler;
            viewModel.GetLootKeyList.Action = GetLootKeyListHandler;
            viewModel.AddCombo.Action = AddComboHandler;
            viewModel.StageToNormal.Action = StageToNormalHandler;
            viewModel.ReplayMode.Action = ReplayModeHandler;
            viewModel.RestartGame.Action = RestartGameHandler;
            viewModel.KineticGains.Action = KineticGainsHandler;
            viewModel.CollectOverToTip.Action = CollectOverToTipHandler;
            viewModel.GotoBlackHole.Action = GotoBlackHoleHandler;
            viewModel.GameMiscCMD.Action = GameMiscCMDHandler;
            // Add the viewModel to the controllers manager to track the view model instance
            this.GameViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Lets the base class dispose first, then drops the view model from the manager. Without
        /// the Remove, disposed instances would still be enumerated by GameViewModels.
        /// </summary>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.GameViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// This and the following parameterless hooks do nothing in this class; a derived
        /// controller overrides whichever it needs. Each receives null when the command's Sender is
        /// not a GameViewModel.
        /// </summary>
        public virtual void StartGame(GameViewModel viewModel)
        {
        }
        
        public virtual void WinGame(GameViewModel viewModel)
        {
        }
        
        public virtual void LoseGame(GameViewModel viewModel)
        {
        }
        
        public virtual void PauseGame(GameViewModel viewModel)
        {
        }
        
        public virtual void ResumeGame(GameViewModel viewModel)
        {
        }
        
        public virtual void EndGame(GameViewModel viewModel)
        {
        }
        
        public virtual void CollectOver(GameViewModel viewModel)
        {
        }
        
        public virtual void BuyStepPauseCommand(GameViewModel viewModel)
        {
        }
        
        public virtual void CreatePathObject(GameViewModel viewModel)
        {
        }
        
        public virtual void RemoveNullObject(GameViewModel viewModel)
        {
        }
        
        public virtual void PlaybackStart(GameViewModel viewModel)
        {
        }
        
        public virtual void PlaybackPause(GameViewModel viewModel)
        {
        }
        
        public virtual void PlaybackResume(GameViewModel viewModel)
        {
        }
        
        public virtual void PlaybackStop(GameViewModel viewModel)
        {
        }
        
        public virtual void PlayBackSpeedSet(GameViewModel viewModel)
        {
        }
        
        public virtual void InitGamePara(GameViewModel viewModel)
        {
        }
        
        public virtual void GameEndLongTap(GameViewModel viewModel)
        {
        }
        
        public virtual void GetLootKeyList(GameViewModel viewModel)
        {
        }
        
        public virtual void AddCombo(GameViewModel viewModel)
        {
        }
        
        public virtual void StageToNormal(GameViewModel viewModel)
        {
        }
        
        public virtual void RestartGame(GameViewModel viewModel)
        {
        }
        
        public virtual void CollectOverToTip(GameViewModel viewModel)
        {
        }
        
        public virtual void GotoBlackHole(GameViewModel viewModel)
        {
        }
        
        /// <summary>
        /// All handlers share one pattern: `as` converts Sender to GameViewModel, yielding null
        /// instead of throwing for any other sender type, and the result is forwarded to the
        /// matching hook.
        /// </summary>
        public virtual void StartGameHandler(StartGameCommand command)
        {
            this.StartGame((command.Sender as GameViewModel));
        }
        
        public virtual void WinGameHandler(WinGameCommand command)
        {
            this.WinGame((command.Sender as GameViewModel));
        }
        
        public virtual void LoseGameHandler(LoseGameCommand command)
        {
            this.LoseGame((command.Sender as GameViewModel));
        }
        
        public virtual void PauseGameHandler(PauseGameCommand command)
        {
            this.PauseGame((command.Sender as GameViewModel));
        }
        
        public virtual void ResumeGameHandler(ResumeGameCommand command)
        {
            this.ResumeGame((command.Sender as GameViewModel));
        }
        
        public virtual void EndGameHandler(EndGameCommand command)
        {
            this.EndGame((command.Sender as GameViewModel));
        }
        
        public virtual void CollectOverHandler(CollectOverCommand command)
        {
            this.CollectOver((command.Sender as GameViewModel));
        }
        
        public virtual void BuyStepPauseCommandHandler(BuyStepPauseCommandCommand command)
        {
            this.BuyStepPauseCommand((command.Sender as GameViewModel));
        }
        
        public virtual void CreatePathObjectHandler(CreatePathObjectCommand command)
        {
            this.CreatePathObject((command.Sender as GameViewModel));
        }
        
        public virtual void RemoveNullObjectHandler(RemoveNullObjectCommand command)
        {
            this.RemoveNullObject((command.Sender as GameViewModel));
        }
        
        public virtual void PlaybackStartHandler(PlaybackStartCommand command)
        {
            this.PlaybackStart((command.Sender as GameViewModel));
        }
        
        public virtual void PlaybackPauseHandler(PlaybackPauseCommand command)
        {
            this.PlaybackPause((command.Sender as GameViewModel));
        }
        
        public virtual void PlaybackResumeHandler(PlaybackResumeCommand command)
        {
            this.PlaybackResume((command.Sender as GameViewModel));
        }
        
        public virtual void PlaybackStopHandler(PlaybackStopCommand command)
        {
            this.PlaybackStop((command.Sender as GameViewModel));
        }
        
        public virtual void PlayBackSpeedSetHandler(PlayBackSpeedSetCommand command)
        {
            this.PlayBackSpeedSet((command.Sender as GameViewModel));
        }
        
        /// <summary>
        /// Commands with typed payload properties are passed through whole, so the hook can read
        /// fields such as a target or a skill type from arg.
        /// </summary>
        public virtual void BreakPathObjectHandler(BreakPathObjectCommand command)
        {
            this.BreakPathObject((command.Sender as GameViewModel), command);
        }
        
        public virtual void SwitchMainObjectSkillHandler(SwitchMainObjectSkillCommand command)
        {
            this.SwitchMainObjectSkill((command.Sender as GameViewModel), command);
        }
        
        public virtual void InitGameParaHandler(InitGameParaCommand command)
        {
            this.InitGamePara((command.Sender as GameViewModel));
        }
        
        public virtual void BreakSolidPathObjectHandler(BreakSolidPathObjectCommand command)
        {
            this.BreakSolidPathObject((command.Sender as GameViewModel), command);
        }
        
        public virtual void GameEndLongTapHandler(GameEndLongTapCommand command)
        {
            this.GameEndLongTap((command.Sender as GameViewModel));
        }
        
        /// <summary>
        /// GameSprayGainsCommand is declared above with no properties, so the hook receives it only
        /// as the triggering instance.
        /// </summary>
        public virtual void GameSprayGainsHandler(GameSprayGainsCommand command)
        {
            this.GameSprayGains((command.Sender as GameViewModel), command);
        }
        
        /// <summary>
        /// For commands with a generic Argument, only that value is forwarded, here a Boolean.
        /// </summary>
        public virtual void FullLimitHandler(FullLimitCommand command)
        {
            this.FullLimit((command.Sender as GameViewModel), command.Argument);
        }
        
        public virtual void GetLootKeyListHandler(GetLootKeyListCommand command)
        {
            this.GetLootKeyList((command.Sender as GameViewModel));
        }
        
        public virtual void AddComboHandler(AddComboCommand command)
        {
            this.AddCombo((command.Sender as GameViewModel));
        }
        
        public virtual void StageToNormalHandler(StageToNormalCommand command)
        {
            this.StageToNormal((command.Sender as GameViewModel));
        }
        
        public virtual void ReplayModeHandler(ReplayModeCommand command)
        {
            this.ReplayMode((command.Sender as GameViewModel), command.Argument);
        }
        
        public virtual void RestartGameHandler(RestartGameCommand command)
        {
            this.RestartGame((command.Sender as GameViewModel));
        }
        
        public virtual void KineticGainsHandler(KineticGainsCommand command)
        {
            this.KineticGains((command.Sender as GameViewModel), command.Argument);
        }
        
        public virtual void CollectOverToTipHandler(CollectOverToTipCommand command)
        {
            this.CollectOverToTip((command.Sender as GameViewModel));
        }
        
        public virtual void GotoBlackHoleHandler(GotoBlackHoleCommand command)
        {
            this.GotoBlackHole((command.Sender as GameViewModel));
        }
        
        /// <summary>
        /// Forwards the command's string Argument to GameMiscCMD unchanged, including null.
        /// </summary>
        public virtual void GameMiscCMDHandler(GameMiscCMDCommand command)
        {
            this.GameMiscCMD((command.Sender as GameViewModel), command.Argument);
        }
        
        /// <summary>
        /// Empty hook that receives both the sender and the command object; an override reads the
        /// payload from arg.
        /// </summary>
        public virtual void BreakPathObject(GameViewModel viewModel, BreakPathObjectCommand arg)
        {
        }
        
        public virtual void SwitchMainObjectSkill(GameViewModel viewModel, SwitchMainObjectSkillCommand arg)
        {
        }
        
        public virtual void BreakSolidPathObject(GameViewModel viewModel, BreakSolidPathObjectCommand arg)
        {
        }
        
        public virtual void GameSprayGains(GameViewModel viewModel, GameSprayGainsCommand arg)
        {
        }
        
        /// <summary>
        /// Receives the Boolean taken from FullLimitCommand.Argument; this class does nothing with
        /// it.
        /// </summary>
        public virtual void FullLimit(GameViewModel viewModel, System.Boolean arg)
        {
        }
        
        public virtual void ReplayMode(GameViewModel viewModel, System.Boolean arg)
        {
        }
        
        public virtual void KineticGains(GameViewModel viewModel, System.Boolean arg)
        {
        }
        
        /// <summary>
        /// Receives the raw string; any parsing is left to an override.
        /// </summary>
        public virtual void GameMiscCMD(GameViewModel viewModel, System.String arg)
        {
        }
    }
}
