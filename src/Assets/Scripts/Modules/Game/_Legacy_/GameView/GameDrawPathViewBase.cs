/*
 * Connects a game view to its GameViewModel in two directions. When the view model is initialized,
 * the values set on the serialized fields are copied into it, and the fields that hold other views
 * are turned into those views' view models through ViewService. After that, the Execute methods
 * push command objects into the view model's signals. Each command is stamped with the view model
 * as Sender, so whatever subscribes to those signals receives it. Every Execute method reaches the
 * signals through the Game property, so a view model must be attached before any of them is
 * called.
 */
using System;
using uFrame.Attributes;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace RenleDor.AEX {
/// <summary>
/// Every Execute method is virtual, so a derived view can change how one command is sent without
/// touching the others or the initialization.
/// </summary>
public class GameDrawPathViewBase : ViewBase {
    
    /// <summary>
    /// The ViewBase fields such as this one are scene references. InitializeViewModel does not
    /// store the view itself; it stores the view model fetched from it, and it leaves the property
    /// null when the field is unassigned. All fields here are serialized but hidden from Unity's
    /// default inspector, and all are grouped under the same label.
    /// </summary>
    [UnityEngine.HideInInspectorAttribute()]
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    public ViewBase _MainObject;
    
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.HideInInspectorAttribute()]
    public ViewBase _WorldEdge;
    
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.HideInInspectorAttribute()]
    public ViewBase _Mechanism;
    
    /// <summary>
    /// Plain value fields like this one are copied into the view model unchanged during
    /// InitializeViewModel, so they act only as starting values. Nothing in this class writes the
    /// view model's later values back into them.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.HideInInspectorAttribute()]
    public int _CurrentStep;
    
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.HideInInspectorAttribute()]
    public int _CurrentStar;
    
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.HideInInspectorAttribute()]
    public int _CurrentTime;
    
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    public int _CurrentScore;
    
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.HideInInspectorAttribute()]
    public int _CurrentExp;
    
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.HideInInspectorAttribute()]
    public ViewBase _CurrentPathObject;
    
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.HideInInspectorAttribute()]
    public ViewBase _TrailObject;
    
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    public bool _TrailEnabled;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    [UFGroupAttribute("View Model Properties")]
    public bool _SolidBreakEnabled;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    [UFGroupAttribute("View Model Properties")]
    public int _RemainExtraStep;
    
    /// <summary>
    /// This is the only float seed, and it is assigned to RemainFeverTime as it is, with no
    /// rounding or clamping.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    [UFGroupAttribute("View Model Properties")]
    public float _RemainFeverTime;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    [UFGroupAttribute("View Model Properties")]
    public int _FeverLevel;
    
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.HideInInspectorAttribute()]
    public ViewBase _Gains;
    
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    public int _StarScore;
    
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    public ViewBase _LastPathObjectNeedPay;
    
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.HideInInspectorAttribute()]
    public ViewBase _GameLimit;
    
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    public bool _StopChangeStepText;
    
    /// <summary>
    /// Passed to TutorialStageId exactly as stored, with no check on its content.
    /// </summary>
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    [UFGroupAttribute("View Model Properties")]
    public string _TutorialStageId;
    
    [UnityEngine.HideInInspectorAttribute()]
    [UnityEngine.SerializeField()]
    [UFGroupAttribute("View Model Properties")]
    public int _CurrentTimeMilli;
    
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    [UFGroupAttribute("View Model Properties")]
    public bool _CreateRectMode;
    
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.SerializeField()]
    [UnityEngine.HideInInspectorAttribute()]
    public int _CurrentFreeTime;
    
    [UFGroupAttribute("View Model Properties")]
    [UnityEngine.HideInInspectorAttribute()]
    [UnityEngine.SerializeField()]
    public int _BHRemainTime;
    
    /// <summary>
    /// Adds nothing to the base identifier; a derived view can override it again to supply its own.
    /// </summary>
    public override string DefaultIdentifier {
        get {
            return base.DefaultIdentifier;
        }
    }
    
    /// <summary>
    /// Reports GameViewModel as the view model type for this view. InitializeViewModel and the Game
    /// property both cast to this type, so they rely on it matching the view model actually
    /// attached.
    /// </summary>
    public override Type ViewModelType {
        get {
            return typeof(GameViewModel);
        }
    }

    /// <summary>
    /// Uses a direct cast rather than as. A view model of another type throws InvalidCastException.
    /// No view model gives null, and then every Execute method throws NullReferenceException when
    /// it reads a signal from it.
    /// </summary>
    public GameViewModel Game {
        get {
            return ((GameViewModel)(this.ViewModelObject));
        }
    }
    
    protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
        // The base call runs first. The cast below assumes model is a GameViewModel, which matches
        // ViewModelType.
        base.InitializeViewModel(model);
        var vmodel = ((GameViewModel)(model));
        // Each view reference follows the same rule. An unassigned field gives null; otherwise the
        // fetched view model is converted with as, so a view whose view model has a different type
        // also gives null instead of throwing. For example, a _MainObject view carrying a
        // PathObjectViewModel leaves MainObject null.
        vmodel.MainObject = (this._MainObject == null ? default(MainObjectViewModel) : uFrame.MVVM.Services.ViewService.FetchViewModel(this._MainObject) as MainObjectViewModel);
        vmodel.WorldEdge = (this._WorldEdge == null ? default(WorldEdgeViewModel) : uFrame.MVVM.Services.ViewService.FetchViewModel(this._WorldEdge) as WorldEdgeViewModel);
        vmodel.Mechanism = (this._Mechanism == null ? default(GameMechanismViewModel) : uFrame.MVVM.Services.ViewService.FetchViewModel(this._Mechanism) as GameMechanismViewModel);
        // From here on, the value seeds and the remaining view references are copied one to one,
        // each into the view model property with the same name.
        vmodel.CurrentStep = this._CurrentStep;
        vmodel.CurrentStar = this._CurrentStar;
        vmodel.CurrentTime = this._CurrentTime;
        vmodel.CurrentScore = this._CurrentScore;
        vmodel.CurrentExp = this._CurrentExp;
        // CurrentPathObject and LastPathObjectNeedPay are both typed PathObjectViewModel, so both
        // fields accept the same kind of view.
        vmodel.CurrentPathObject = (this._CurrentPathObject == null ? default(PathObjectViewModel) : uFrame.MVVM.Services.ViewService.FetchViewModel(this._CurrentPathObject) as PathObjectViewModel);
        vmodel.TrailObject = (this._TrailObject == null ? default(TrailObjectViewModel) : uFrame.MVVM.Services.ViewService.FetchViewModel(this._TrailObject) as TrailObjectViewModel);
        vmodel.TrailEnabled = this._TrailEnabled;
        vmodel.SolidBreakEnabled = this._SolidBreakEnabled;
        vmodel.RemainExtraStep = this._RemainExtraStep;
        vmodel.RemainFeverTime = this._RemainFeverTime;
        vmodel.FeverLevel = this._FeverLevel;
        vmodel.Gains = (this._Gains == null ? default(GainStuffViewModel) : uFrame.MVVM.Services.ViewService.FetchViewModel(this._Gains) as GainStuffViewModel);
        vmodel.StarScore = this._StarScore;
        vmodel.LastPathObjectNeedPay = (this._LastPathObjectNeedPay == null ? default(PathObjectViewModel) : uFrame.MVVM.Services.ViewService.FetchViewModel(this._LastPathObjectNeedPay) as PathObjectViewModel);
        vmodel.GameLimit = (this._GameLimit == null ? default(GameLimitViewModel) : uFrame.MVVM.Services.ViewService.FetchViewModel(this._GameLimit) as GameLimitViewModel);
        vmodel.StopChangeStepText = this._StopChangeStepText;
        // Strings are copied by reference, so the view model receives the very string held by the
        // field.
        vmodel.TutorialStageId = this._TutorialStageId;
        vmodel.CurrentTimeMilli = this._CurrentTimeMilli;
        vmodel.CreateRectMode = this._CreateRectMode;
        vmodel.CurrentFreeTime = this._CurrentFreeTime;
        vmodel.BHRemainTime = this._BHRemainTime;
    }
    
    /// <summary>
    /// Adds no bindings of its own. A derived view that overrides Bind should still call base.Bind
    /// so the base class setup is kept.
    /// </summary>
    public override void Bind() {
        base.Bind();
    }
    
    /// <summary>
    /// The no-argument form builds a new command on every call, sets the view model as its Sender
    /// and publishes it on the matching signal. Two calls therefore publish two distinct objects,
    /// and a handler that keeps one is not affected by the next call.
    /// </summary>
    public virtual void ExecuteStartGame() {
        uFrame.MVVM.Signal<StartGameCommand> command = this.Game.StartGame;
        StartGameCommand commandData = new StartGameCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    /// <summary>
    /// WinGame and LoseGame are separate signals. This class does not stop both from being sent for
    /// the same game; any such rule lies with their subscribers.
    /// </summary>
    public virtual void ExecuteWinGame() {
        uFrame.MVVM.Signal<WinGameCommand> command = this.Game.WinGame;
        WinGameCommand commandData = new WinGameCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecuteLoseGame() {
        uFrame.MVVM.Signal<LoseGameCommand> command = this.Game.LoseGame;
        LoseGameCommand commandData = new LoseGameCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecutePauseGame() {
        uFrame.MVVM.Signal<PauseGameCommand> command = this.Game.PauseGame;
        PauseGameCommand commandData = new PauseGameCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecuteResumeGame() {
        uFrame.MVVM.Signal<ResumeGameCommand> command = this.Game.ResumeGame;
        ResumeGameCommand commandData = new ResumeGameCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }

    public virtual void ExecuteEndGame() {
        uFrame.MVVM.Signal<EndGameCommand> command = this.Game.EndGame;
        EndGameCommand commandData = new EndGameCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecuteCollectOver() {
        uFrame.MVVM.Signal<CollectOverCommand> command = this.Game.CollectOver;
        CollectOverCommand commandData = new CollectOverCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    /// <summary>
    /// The command type name repeats the word, as BuyStepPauseCommandCommand. It is still published
    /// on the BuyStepPauseCommand signal in the same way as the others.
    /// </summary>
    public virtual void ExecuteBuyStepPauseCommand() {
        uFrame.MVVM.Signal<BuyStepPauseCommandCommand> command = this.Game.BuyStepPauseCommand;
        BuyStepPauseCommandCommand commandData = new BuyStepPauseCommandCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    /// <summary>
    /// Publishes a CreatePathObjectCommand that carries only Sender. A caller that has already
    /// filled in a command should use the overload taking one, which keeps the caller's fields.
    /// </summary>
    public virtual void ExecuteCreatePathObject() {
        uFrame.MVVM.Signal<CreatePathObjectCommand> command = this.Game.CreatePathObject;
        CreatePathObjectCommand commandData = new CreatePathObjectCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecuteRemoveNullObject() {
        uFrame.MVVM.Signal<RemoveNullObjectCommand> command = this.Game.RemoveNullObject;
        RemoveNullObjectCommand commandData = new RemoveNullObjectCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    /// <summary>
    /// The playback start, pause, resume and stop methods each feed their own signal. Nothing here
    /// enforces an order among them, so a pause sent before a start is still published.
    /// </summary>
    public virtual void ExecutePlaybackStart() {
        uFrame.MVVM.Signal<PlaybackStartCommand> command = this.Game.PlaybackStart;
        PlaybackStartCommand commandData = new PlaybackStartCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecutePlaybackPause() {
        uFrame.MVVM.Signal<PlaybackPauseCommand> command = this.Game.PlaybackPause;
        PlaybackPauseCommand commandData = new PlaybackPauseCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecutePlaybackResume() {
        uFrame.MVVM.Signal<PlaybackResumeCommand> command = this.Game.PlaybackResume;
        PlaybackResumeCommand commandData = new PlaybackResumeCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecutePlaybackStop() {
        uFrame.MVVM.Signal<PlaybackStopCommand> command = this.Game.PlaybackStop;
        PlaybackStopCommand commandData = new PlaybackStopCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    /// <summary>
    /// Apart from Sender, no field of the command is set here, so no speed value travels with it.
    /// Passing data requires the overload that takes a PlayBackSpeedSetCommand.
    /// </summary>
    public virtual void ExecutePlayBackSpeedSet() {
        uFrame.MVVM.Signal<PlayBackSpeedSetCommand> command = this.Game.PlayBackSpeedSet;
        PlayBackSpeedSetCommand commandData = new PlayBackSpeedSetCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    /// <summary>
    /// Like the other no-argument forms, InitGamePara needs an attached view model. If it runs
    /// before one is attached, it throws before any command is created.
    /// </summary>
    public virtual void ExecuteInitGamePara() {
        uFrame.MVVM.Signal<InitGameParaCommand> command = this.Game.InitGamePara;
        InitGameParaCommand commandData = new InitGameParaCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecuteGameEndLongTap() {
        uFrame.MVVM.Signal<GameEndLongTapCommand> command = this.Game.GameEndLongTap;
        GameEndLongTapCommand commandData = new GameEndLongTapCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecuteGetLootKeyList() {
        uFrame.MVVM.Signal<GetLootKeyListCommand> command = this.Game.GetLootKeyList;
        GetLootKeyListCommand commandData = new GetLootKeyListCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecuteAddCombo() {
        uFrame.MVVM.Signal<AddComboCommand> command = this.Game.AddCombo;
        AddComboCommand commandData = new AddComboCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecuteStageToNormal() {
        uFrame.MVVM.Signal<StageToNormalCommand> command = this.Game.StageToNormal;
        StageToNormalCommand commandData = new StageToNormalCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecuteRestartGame() {
        uFrame.MVVM.Signal<RestartGameCommand> command = this.Game.RestartGame;
        RestartGameCommand commandData = new RestartGameCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    public virtual void ExecuteCollectOverToTip() {
        uFrame.MVVM.Signal<CollectOverToTipCommand> command = this.Game.CollectOverToTip;
        CollectOverToTipCommand commandData = new CollectOverToTipCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    /// <summary>
    /// Sends GotoBlackHole with only Sender set. A command built in advance goes through the
    /// overload taking a GotoBlackHoleCommand instead.
    /// </summary>
    public virtual void ExecuteGotoBlackHole() {
        uFrame.MVVM.Signal<GotoBlackHoleCommand> command = this.Game.GotoBlackHole;
        GotoBlackHoleCommand commandData = new GotoBlackHoleCommand();
        commandData.Sender = this.Game;
        command.OnNext(commandData);
    }
    
    /// <summary>
    /// The command-taking form publishes the caller's object as is, except that Sender is always
    /// overwritten with this view's view model, even if the caller set another one. A null command
    /// throws NullReferenceException at the Sender assignment, before anything is published.
    /// </summary>
    public virtual void ExecuteStartGame(StartGameCommand command) {
        command.Sender = this.Game;
        this.Game.StartGame.OnNext(command);
    }
    
    public virtual void ExecuteWinGame(WinGameCommand command) {
        command.Sender = this.Game;
        this.Game.WinGame.OnNext(command);
    }
    
    public virtual void ExecuteLoseGame(LoseGameCommand command) {
        command.Sender = this.Game;
        this.Game.LoseGame.OnNext(command);
    }
    
    public virtual void ExecutePauseGame(PauseGameCommand command) {
        command.Sender = this.Game;
        this.Game.PauseGame.OnNext(command);
    }
    
    public virtual void ExecuteResumeGame(ResumeGameCommand command) {
        command.Sender = this.Game;
        this.Game.ResumeGame.OnNext(command);
    }
    
    public virtual void ExecuteEndGame(EndGameCommand command) {
        command.Sender = this.Game;
        this.Game.EndGame.OnNext(command);
    }
    
    public virtual void ExecuteCollectOver(CollectOverCommand command) {
        command.Sender = this.Game;
        this.Game.CollectOver.OnNext(command);
    }
    
    public virtual void ExecuteBuyStepPauseCommand(BuyStepPauseCommandCommand command) {
        command.Sender = this.Game;
        this.Game.BuyStepPauseCommand.OnNext(command);
    }
    
    public virtual void ExecuteCreatePathObject(CreatePathObjectCommand command) {
        command.Sender = this.Game;
        this.Game.CreatePathObject.OnNext(command);
    }
    
    public virtual void ExecuteRemoveNullObject(RemoveNullObjectCommand command) {
        command.Sender = this.Game;
        this.Game.RemoveNullObject.OnNext(command);
    }
    
    public virtual void ExecutePlaybackStart(PlaybackStartCommand command) {
        command.Sender = this.Game;
        this.Game.PlaybackStart.OnNext(command);
    }
    
    public virtual void ExecutePlaybackPause(PlaybackPauseCommand command) {
        command.Sender = this.Game;
        this.Game.PlaybackPause.OnNext(command);
    }
    
    public virtual void ExecutePlaybackResume(PlaybackResumeCommand command) {
        command.Sender = this.Game;
        this.Game.PlaybackResume.OnNext(command);
    }
    
    public virtual void ExecutePlaybackStop(PlaybackStopCommand command) {
        command.Sender = this.Game;
        this.Game.PlaybackStop.OnNext(command);
    }
    
    public virtual void ExecutePlayBackSpeedSet(PlayBackSpeedSetCommand command) {
        command.Sender = this.Game;
        this.Game.PlayBackSpeedSet.OnNext(command);
    }
    
    /// <summary>
    /// BreakPathObject, SwitchMainObjectSkill, BreakSolidPathObject and GameSprayGains have only
    /// this command-taking form in this class, so callers must build those commands themselves.
    /// </summary>
    public virtual void ExecuteBreakPathObject(BreakPathObjectCommand command) {
        command.Sender = this.Game;
        this.Game.BreakPathObject.OnNext(command);
    }
    
    public virtual void ExecuteSwitchMainObjectSkill(SwitchMainObjectSkillCommand command) {
        command.Sender = this.Game;
        this.Game.SwitchMainObjectSkill.OnNext(command);
    }
    
    public virtual void ExecuteInitGamePara(InitGameParaCommand command) {
        command.Sender = this.Game;
        this.Game.InitGamePara.OnNext(command);
    }
    
    public virtual void ExecuteBreakSolidPathObject(BreakSolidPathObjectCommand command) {
        command.Sender = this.Game;
        this.Game.BreakSolidPathObject.OnNext(command);
    }
    
    public virtual void ExecuteGameEndLongTap(GameEndLongTapCommand command) {
        command.Sender = this.Game;
        this.Game.GameEndLongTap.OnNext(command);
    }
    
    public virtual void ExecuteGameSprayGains(GameSprayGainsCommand command) {
        command.Sender = this.Game;
        this.Game.GameSprayGains.OnNext(command);
    }
    
    /// <summary>
    /// FullLimit, ReplayMode, KineticGains and GameMiscCMD have no no-argument form. Their second
    /// overload takes the value for Argument instead.
    /// </summary>
    public virtual void ExecuteFullLimit(FullLimitCommand command) {
        command.Sender = this.Game;
        this.Game.FullLimit.OnNext(command);
    }
    
    public virtual void ExecuteGetLootKeyList(GetLootKeyListCommand command) {
        command.Sender = this.Game;
        this.Game.GetLootKeyList.OnNext(command);
    }
    
    public virtual void ExecuteAddCombo(AddComboCommand command) {
        command.Sender = this.Game;
        this.Game.AddCombo.OnNext(command);
    }
    
    public virtual void ExecuteStageToNormal(StageToNormalCommand command) {
        command.Sender = this.Game;
        this.Game.StageToNormal.OnNext(command);
    }
    
    public virtual void ExecuteReplayMode(ReplayModeCommand command) {
        command.Sender = this.Game;
        this.Game.ReplayMode.OnNext(command);
    }
    
    public virtual void ExecuteRestartGame(RestartGameCommand command) {
        command.Sender = this.Game;
        this.Game.RestartGame.OnNext(command);
    }
    
    public virtual void ExecuteKineticGains(KineticGainsCommand command) {
        command.Sender = this.Game;
        this.Game.KineticGains.OnNext(command);
    }
    
    public virtual void ExecuteCollectOverToTip(CollectOverToTipCommand command) {
        command.Sender = this.Game;
        this.Game.CollectOverToTip.OnNext(command);
    }
    
    public virtual void ExecuteGotoBlackHole(GotoBlackHoleCommand command) {
        command.Sender = this.Game;
        this.Game.GotoBlackHole.OnNext(command);
    }
    
    /// <summary>
    /// GameMiscCMD is published like every other command here. Whatever the command carries is read
    /// only by the signal's subscribers.
    /// </summary>
    public virtual void ExecuteGameMiscCMD(GameMiscCMDCommand command) {
        command.Sender = this.Game;
        this.Game.GameMiscCMD.OnNext(command);
    }
    
    /// <summary>
    /// Stores the flag in Argument before publishing. For example, ExecuteFullLimit(true) publishes
    /// one new FullLimitCommand with Argument true and Sender set to the view model.
    /// </summary>
    public virtual void ExecuteFullLimit(bool arg) {
        uFrame.MVVM.Signal<FullLimitCommand> command = this.Game.FullLimit;
        FullLimitCommand commandData = new FullLimitCommand();
        commandData.Sender = this.Game;
        commandData.Argument = arg;
        command.OnNext(commandData);
    }
    
    /// <summary>
    /// A new ReplayModeCommand is built per call. Calling with false and then with true publishes
    /// two separate commands, in that order.
    /// </summary>
    public virtual void ExecuteReplayMode(bool arg) {
        uFrame.MVVM.Signal<ReplayModeCommand> command = this.Game.ReplayMode;
        ReplayModeCommand commandData = new ReplayModeCommand();
        commandData.Sender = this.Game;
        commandData.Argument = arg;
        command.OnNext(commandData);
    }
    
    /// <summary>
    /// Works like ExecuteFullLimit. The bool becomes the Argument of a new KineticGainsCommand
    /// published on the KineticGains signal.
    /// </summary>
    public virtual void ExecuteKineticGains(bool arg) {
        uFrame.MVVM.Signal<KineticGainsCommand> command = this.Game.KineticGains;
        KineticGainsCommand commandData = new KineticGainsCommand();
        commandData.Sender = this.Game;
        commandData.Argument = arg;
        command.OnNext(commandData);
    }
    
    /// <summary>
    /// The string goes into Argument without any check, so null or any text is published exactly as
    /// given.
    /// </summary>
    public virtual void ExecuteGameMiscCMD(string arg) {
        uFrame.MVVM.Signal<GameMiscCMDCommand> command = this.Game.GameMiscCMD;
        GameMiscCMDCommand commandData = new GameMiscCMDCommand();
        commandData.Sender = this.Game;
        commandData.Argument = arg;
        command.OnNext(commandData);
    }
}
}
