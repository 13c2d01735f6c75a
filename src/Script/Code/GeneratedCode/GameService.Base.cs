/*
 * Connects uFrame events to overridable handlers. Setup subscribes each of nine event types
 * through OnEvent and UniRx Subscribe, each to its own virtual method. Every method here has an
 * empty body, so a subclass override supplies the behaviour, and calling the base from that
 * override does nothing.
 */
namespace RenleDor.AEX {
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.IOC;
    using System;
    using System.Xml.Serialization;
    using UnityEngine;
    using UniRx;
    
    
    public class GameServiceBase : uFrame.Kernel.SystemServiceMonoBehavior {
        
        public GameServiceBase() {
        }
        
        /// <summary>
        /// A subclass that overrides Setup must call base.Setup, or none of the handlers below will
        /// receive events.
        /// </summary>
        public override void Setup() {
            base.Setup();
            // Each line binds one event type to the handler with the matching parameter type;
            // events of unlisted types never reach this service.
            this.OnEvent<RequestPauseGameCommand>().Subscribe<RequestPauseGameCommand>(this.RequestPauseGameCommandHandler);
            this.OnEvent<RequestResumeGameCommand>().Subscribe<RequestResumeGameCommand>(this.RequestResumeGameCommandHandler);
            this.OnEvent<RequestEndGameCommand>().Subscribe<RequestEndGameCommand>(this.RequestEndGameCommandHandler);
            this.OnEvent<RequestPlaybackStartCommand>().Subscribe<RequestPlaybackStartCommand>(this.RequestPlaybackStartCommandHandler);
            this.OnEvent<BuyStep_Resume>().Subscribe<BuyStep_Resume>(this.BuyStep_ResumeHandler);
            this.OnEvent<BuyStep_Giveup>().Subscribe<BuyStep_Giveup>(this.BuyStep_GiveupHandler);
            this.OnEvent<BuyStep_Cancel>().Subscribe<BuyStep_Cancel>(this.BuyStep_CancelHandler);
            this.OnEvent<SetPropsWhenStartGame>().Subscribe<SetPropsWhenStartGame>(this.SetPropsWhenStartGameHandler);
            this.OnEvent<MainObject_BlinkHighlightCommand>().Subscribe<MainObject_BlinkHighlightCommand>(this.MainObject_BlinkHighlightHandler);
        }
        
        /// <summary>
        /// Empty default, so an event type whose handler is not overridden is received and ignored.
        /// </summary>
        public virtual void RequestPauseGameCommandHandler(RequestPauseGameCommand data) {
        }
        
        public virtual void RequestResumeGameCommandHandler(RequestResumeGameCommand data) {
        }
        
        public virtual void RequestEndGameCommandHandler(RequestEndGameCommand data) {
        }
        
        public virtual void RequestPlaybackStartCommandHandler(RequestPlaybackStartCommand data) {
        }
        
        public virtual void BuyStep_ResumeHandler(BuyStep_Resume data) {
        }
        
        public virtual void BuyStep_GiveupHandler(BuyStep_Giveup data) {
        }
        
        public virtual void BuyStep_CancelHandler(BuyStep_Cancel data) {
        }
        
        public virtual void SetPropsWhenStartGameHandler(SetPropsWhenStartGame data) {
        }
        
        public virtual void MainObject_BlinkHighlightHandler(MainObject_BlinkHighlightCommand data) {
        }
    }
}
