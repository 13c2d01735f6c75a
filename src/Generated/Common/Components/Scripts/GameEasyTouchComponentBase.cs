/*
 * Turns method calls into commands for the game view model that the owning view is bound to. Each
 * Execute method either builds a new command or takes one the caller filled in. In both cases it
 * sets the command's Sender to that view model and pushes the command into the stream of the same
 * name on the view model with OnNext. The component keeps no fields of its own, and the Game
 * property looks up the view model afresh on every read. What each command actually does depends
 * on whatever subscribes to those streams.
 */
using System;
using RenleDor.AEX;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;
namespace RenleDor.AEX
{ 
    /// <summary>
    /// Every Execute method is virtual, so a subclass can intercept, replace or add to the dispatch
    /// of one command and still inherit the rest unchanged.
    /// </summary>
    public class GameEasyTouchComponentBase : uFrame.MVVM.ViewComponent
    {
        

        /// <summary>
        /// The constructor does nothing; the component reads nothing until a member first reads
        /// Game.
        /// </summary>
        public  GameEasyTouchComponentBase()
        {
            
        }

        /// <summary>
        /// Nothing is cached here, so Game always reflects the view model bound at the moment of
        /// the call. If the bound object is some other type, the explicit cast throws
        /// InvalidCastException. If it is null, the cast yields null, and the first stream access
        /// in an Execute method throws NullReferenceException before any command is emitted.
        /// </summary>
        public virtual GameViewModel Game
        {
            get { return (GameViewModel)View.ViewModelObject; }
        }
        
        
        
        
        /// <summary>
        /// The parameterless forms read Game twice, once to reach the stream and once for Sender.
        /// The stream receiver is evaluated before the command object is built, and both reads
        /// return the same view model unless the view's binding changes in between.
        /// </summary>
        public virtual void ExecuteStartGame()
        {
            // A new command instance is created on each call, so two calls never hand subscribers
            // the same object and nothing from an earlier push carries over.
            Game.StartGame.OnNext( new StartGameCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteWinGame()
        {
            Game.WinGame.OnNext( new WinGameCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteLoseGame()
        {
            Game.LoseGame.OnNext( new LoseGameCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// The pause and resume commands are independent streams, and this class does not track
        /// whether the game is paused. Calling ExecutePauseGame twice in a row emits two
        /// PauseGameCommand objects.
        /// </summary>
        public virtual void ExecutePauseGame()
        {
            Game.PauseGame.OnNext( new PauseGameCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteResumeGame()
        {
            Game.ResumeGame.OnNext( new ResumeGameCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteEndGame()
        {
            Game.EndGame.OnNext( new EndGameCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteCollectOver()
        {
            Game.CollectOver.OnNext( new CollectOverCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteBuyStepPauseCommand()
        {
            Game.BuyStepPauseCommand.OnNext( new BuyStepPauseCommandCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteCreatePathObject()
        {
            Game.CreatePathObject.OnNext( new CreatePathObjectCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteRemoveNullObject()
        {
            Game.RemoveNullObject.OnNext( new RemoveNullObjectCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// The playback commands follow the same pattern. Any ordering between start, pause, resume
        /// and stop is up to the subscribers, because every call here emits unconditionally.
        /// </summary>
        public virtual void ExecutePlaybackStart()
        {
            Game.PlaybackStart.OnNext( new PlaybackStartCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecutePlaybackPause()
        {
            Game.PlaybackPause.OnNext( new PlaybackPauseCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecutePlaybackResume()
        {
            Game.PlaybackResume.OnNext( new PlaybackResumeCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecutePlaybackStop()
        {
            Game.PlaybackStop.OnNext( new PlaybackStopCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// In this form the PlayBackSpeedSetCommand carries only Sender. Any other speed data must
        /// come through the overload that takes a prepared command.
        /// </summary>
        public virtual void ExecutePlayBackSpeedSet()
        {
            Game.PlayBackSpeedSet.OnNext( new PlayBackSpeedSetCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteInitGamePara()
        {
            Game.InitGamePara.OnNext( new InitGameParaCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteGameEndLongTap()
        {
            Game.GameEndLongTap.OnNext( new GameEndLongTapCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// Anything a subscriber produces in reply to GetLootKeyList does not come back through
        /// this method, which returns void and only emits the request.
        /// </summary>
        public virtual void ExecuteGetLootKeyList()
        {
            Game.GetLootKeyList.OnNext( new GetLootKeyListCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteAddCombo()
        {
            Game.AddCombo.OnNext( new AddComboCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteStageToNormal()
        {
            Game.StageToNormal.OnNext( new StageToNormalCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteRestartGame()
        {
            Game.RestartGame.OnNext( new RestartGameCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteCollectOverToTip()
        {
            Game.CollectOverToTip.OnNext( new CollectOverToTipCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteGotoBlackHole()
        {
            Game.GotoBlackHole.OnNext( new GotoBlackHoleCommand(){
                                                                       Sender=Game
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// The Boolean forms copy arg into Argument next to Sender. For example,
        /// ExecuteFullLimit(true) emits a FullLimitCommand with Sender set to Game and Argument set
        /// to true, and ExecuteFullLimit(false) emits the same with false.
        /// </summary>
        public virtual void ExecuteFullLimit(System.Boolean arg)
        {
            Game.FullLimit.OnNext( new FullLimitCommand(){
                                                                       Sender=Game,Argument=arg
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// As with FullLimit, Argument is copied from arg unchanged. ExecuteReplayMode(false)
        /// therefore emits a ReplayModeCommand whose Argument is false, not an empty or default
        /// command.
        /// </summary>
        public virtual void ExecuteReplayMode(System.Boolean arg)
        {
            Game.ReplayMode.OnNext( new ReplayModeCommand(){
                                                                       Sender=Game,Argument=arg
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// The same Boolean pattern applies. Calling ExecuteKineticGains with the same value twice
        /// emits two commands, because nothing here compares against the previous value.
        /// </summary>
        public virtual void ExecuteKineticGains(System.Boolean arg)
        {
            Game.KineticGains.OnNext( new KineticGainsCommand(){
                                                                       Sender=Game,Argument=arg
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// The string is placed in Argument without checks, so null, empty or repeated strings all
        /// reach subscribers exactly as passed.
        /// </summary>
        public virtual void ExecuteGameMiscCMD(System.String arg)
        {
            Game.GameMiscCMD.OnNext( new GameMiscCMDCommand(){
                                                                       Sender=Game,Argument=arg
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// The command-taking forms change the caller's object in place. They overwrite any Sender
        /// the caller set with the current Game, leave every other field as the caller filled it,
        /// and push that same instance. A null command throws NullReferenceException at the Sender
        /// assignment, so nothing is emitted.
        /// </summary>
        public virtual void ExecuteStartGame(StartGameCommand command)
        {
            // Sender is assigned before OnNext so that subscribers reacting to the push see it
            // already filled in.
            command.Sender = Game;
            Game.StartGame.OnNext(command);
        }
        
        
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
        /// The method name repeats the suffix, and the command type is BuyStepPauseCommandCommand.
        /// Both must keep matching the stream BuyStepPauseCommand on the view model.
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
        
        
        public virtual void ExecutePlayBackSpeedSet(PlayBackSpeedSetCommand command)
        {
            command.Sender = Game;
            Game.PlayBackSpeedSet.OnNext(command);
        }
        
        
        /// <summary>
        /// BreakPathObject has no parameterless form in this class, so callers must construct the
        /// command and supply any fields it carries beyond Sender.
        /// </summary>
        public virtual void ExecuteBreakPathObject(BreakPathObjectCommand command)
        {
            command.Sender = Game;
            Game.BreakPathObject.OnNext(command);
        }
        
        
        /// <summary>
        /// SwitchMainObjectSkill is also reachable only through a caller-built command. This method
        /// sets only Sender and forwards everything else unchanged.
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
        /// BreakSolidPathObject, like BreakPathObject, exists here only in this form.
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
        /// GameSprayGains has no parameterless counterpart here. The caller's command object is
        /// reused rather than copied.
        /// </summary>
        public virtual void ExecuteGameSprayGains(GameSprayGainsCommand command)
        {
            command.Sender = Game;
            Game.GameSprayGains.OnNext(command);
        }
        
        
        /// <summary>
        /// Unlike ExecuteFullLimit(bool), this overload never touches Argument. Whatever Argument
        /// the caller set, including the default false, is what subscribers receive.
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
        /// This overload keeps the Argument from the caller's ReplayModeCommand as is. Only Sender
        /// is rewritten.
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
        
        
        /// <summary>
        /// This overload keeps the caller's Argument, as the other Boolean commands do.
        /// </summary>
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
        /// If the caller's GameMiscCMDCommand has a null Argument, it is forwarded as null. Only
        /// Sender is set before the push.
        /// </summary>
        public virtual void ExecuteGameMiscCMD(GameMiscCMDCommand command)
        {
            command.Sender = Game;
            Game.GameMiscCMD.OnNext(command);
        }
    }
}
