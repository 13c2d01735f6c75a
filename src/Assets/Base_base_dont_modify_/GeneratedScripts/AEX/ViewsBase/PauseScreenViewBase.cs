/*
 * Connects a pause screen view to its PauseScreenViewModel. Bind can subscribe two empty virtual
 * handlers to the main-menu and replay commands. The Execute methods send resume, replay,
 * main-menu, sound-switch and effect-switch commands into the view model, with the view model as
 * Sender.
 */
namespace RenleDor.AEX {
    
    
    public class PauseScreenViewBase : MenuCommonScreenView {
        
        /// <summary>
        /// Both toggles default to true, and turning one off stops Bind from subscribing its
        /// handler. Resume and the two switch commands have no toggle because they are only sent
        /// from here, never subscribed.
        /// </summary>
        [UFToggleGroup("PauseMainMenuCmd")]
        [UnityEngine.HideInInspector()]
        public bool _BindPauseMainMenuCmd = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("PauseReplayCmd")]
        public bool _BindPauseReplayCmd = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(PauseScreenViewModel);
            }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException for a different model type. It yields null when no
        /// model is bound, which makes Bind and every Execute method throw.
        /// </summary>
        public PauseScreenViewModel PauseScreen {
            get {
                return ((PauseScreenViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Only defers to the base class, because this screen has no serialized values of its own
        /// to copy.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindPauseMainMenuCmd) {
                uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.PauseScreen.PauseMainMenuCmd, this.PauseMainMenuCmdExecuted);
            }
            if (this._BindPauseReplayCmd) {
                uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, this.PauseScreen.PauseReplayCmd, this.PauseReplayCmdExecuted);
            }
        }
        
        /// <summary>
        /// The body is empty, so a subscribed command does nothing in this view unless a subclass
        /// overrides the handler.
        /// </summary>
        public virtual void PauseMainMenuCmdExecuted(RenleDor.AEX.PauseMainMenuCmdCommand command) {
        }
        
        public virtual void PauseReplayCmdExecuted(RenleDor.AEX.PauseReplayCmdCommand command) {
        }
        
        /// <summary>
        /// The parameterless versions create a fresh command with PauseScreen as Sender. The
        /// command overloads below reuse the caller's instance, overwrite its Sender, and throw
        /// NullReferenceException when given null.
        /// </summary>
        public virtual void ExecutePauseResumeCmd() {
            RenleDor.AEX.PauseResumeCmdCommand command = new RenleDor.AEX.PauseResumeCmdCommand();
            command.Sender = this.PauseScreen;
            this.PauseScreen.PauseResumeCmd.OnNext(command);
        }
        
        public virtual void ExecutePauseReplayCmd() {
            RenleDor.AEX.PauseReplayCmdCommand command = new RenleDor.AEX.PauseReplayCmdCommand();
            command.Sender = this.PauseScreen;
            this.PauseScreen.PauseReplayCmd.OnNext(command);
        }
        
        public virtual void ExecutePauseMainMenuCmd() {
            RenleDor.AEX.PauseMainMenuCmdCommand command = new RenleDor.AEX.PauseMainMenuCmdCommand();
            command.Sender = this.PauseScreen;
            this.PauseScreen.PauseMainMenuCmd.OnNext(command);
        }
        
        public virtual void ExecutePauseResumeCmd(RenleDor.AEX.PauseResumeCmdCommand command) {
            command.Sender = this.PauseScreen;
            this.PauseScreen.PauseResumeCmd.OnNext(command);
        }
        
        public virtual void ExecutePauseReplayCmd(RenleDor.AEX.PauseReplayCmdCommand command) {
            command.Sender = this.PauseScreen;
            this.PauseScreen.PauseReplayCmd.OnNext(command);
        }
        
        public virtual void ExecutePauseMainMenuCmd(RenleDor.AEX.PauseMainMenuCmdCommand command) {
            command.Sender = this.PauseScreen;
            this.PauseScreen.PauseMainMenuCmd.OnNext(command);
        }
        
        public virtual void ExecutePauseSwitchSoundCmd(RenleDor.AEX.PauseSwitchSoundCmdCommand command) {
            command.Sender = this.PauseScreen;
            this.PauseScreen.PauseSwitchSoundCmd.OnNext(command);
        }
        
        public virtual void ExecutePauseSwitchEffectCmd(RenleDor.AEX.PauseSwitchEffectCmdCommand command) {
            command.Sender = this.PauseScreen;
            this.PauseScreen.PauseSwitchEffectCmd.OnNext(command);
        }
        
        /// <summary>
        /// The bool becomes the command's Argument. For example, ExecutePauseSwitchSoundCmd(false)
        /// pushes a PauseSwitchSoundCmdCommand with Argument false, and what that value switches is
        /// left to the subscribers.
        /// </summary>
        public virtual void ExecutePauseSwitchSoundCmd(bool arg) {
            RenleDor.AEX.PauseSwitchSoundCmdCommand command = new RenleDor.AEX.PauseSwitchSoundCmdCommand();
            command.Sender = this.PauseScreen;
            command.Argument = arg;
            this.PauseScreen.PauseSwitchSoundCmd.OnNext(command);
        }
        
        public virtual void ExecutePauseSwitchEffectCmd(bool arg) {
            RenleDor.AEX.PauseSwitchEffectCmdCommand command = new RenleDor.AEX.PauseSwitchEffectCmdCommand();
            command.Sender = this.PauseScreen;
            command.Argument = arg;
            this.PauseScreen.PauseSwitchEffectCmd.OnNext(command);
        }
    }
}
