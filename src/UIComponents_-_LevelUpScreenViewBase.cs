/*
 * Binds a level-up screen to a LevelUpScreenViewModel. When a model is attached, CurrentLevel and
 * LineLength are copied into it from the view. Bind then, flag by flag, routes property changes to
 * CurrentLevelChanged and LineLengthChanged, and routes each executed GetRewardCmd or
 * UpdateLevelUpScreenCmd to its Executed hook. The Execute methods send those same two commands,
 * so when a command binding is on, a command sent here is also delivered to the matching Executed
 * hook.
 */
using uFrame.Kernel;
using uFrame.Attributes;
using System;
using uFrame.MVVM;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine.Serialization;
namespace RenleDor.AEX {
    /// <summary>
    /// A view that can be bound to the LevelUpScreenViewModel
    /// </summary>
    public partial class LevelUpScreenViewBase : MenuCommonScreenView {
        
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType {
            get { return typeof(LevelUpScreenViewModel); }
        }
        
        public LevelUpScreenViewModel LevelUpScreen {
            get {
                return ((LevelUpScreenViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            LevelUpScreenViewModel toCast = ((LevelUpScreenViewModel)(model));
            // Runs after the base initialization. CurrentLevel is an int and LineLength a float,
            // matching the parameter types of the two change hooks.
            toCast.CurrentLevel = this._CurrentLevel;
            toCast.LineLength = this._LineLength;
        }
        
        public override void Bind() {
            base.Bind();
            // Each of the four bindings has its own flag, so any subset can be active. With a flag
            // off, the matching hook is never called by this class.
            if (this._BindCurrentLevel) {
                ViewBindings.BindProperty(this, this.LevelUpScreen.CurrentLevelProperty, this.CurrentLevelChanged, this._CurrentLevelOnlyWhenChanged);
            }
            if (this._BindLineLength) {
                ViewBindings.BindProperty(this, this.LevelUpScreen.LineLengthProperty, this.LineLengthChanged, this._LineLengthOnlyWhenChanged);
            }
            // Command bindings receive every command published on the stream, not only the ones
            // sent from the Execute methods in this class.
            if (this._BindGetRewardCmd) {
                ViewBindings.BindCommandExecuted(this, this.LevelUpScreen.GetRewardCmd, this.GetRewardCmdExecuted);
            }
            if (this._BindUpdateLevelUpScreenCmd) {
                ViewBindings.BindCommandExecuted(this, this.LevelUpScreen.UpdateLevelUpScreenCmd, this.UpdateLevelUpScreenCmdExecuted);
            }
        }
        
        public virtual void CurrentLevelChanged(int arg1) {
        }
        
        public virtual void LineLengthChanged(float arg1) {
        }
        
        /// <summary>
        /// Empty hooks that receive the command object itself, whose Sender is the model when it
        /// came from this view.
        /// </summary>
        public virtual void GetRewardCmdExecuted(GetRewardCmdCommand command) {
        }
        
        public virtual void UpdateLevelUpScreenCmdExecuted(UpdateLevelUpScreenCmdCommand command) {
        }
        
        public virtual void ExecuteGetRewardCmd() {
            this.LevelUpScreen.GetRewardCmd.OnNext(new GetRewardCmdCommand() {
                        Sender = this.LevelUpScreen});
        }
        
        public virtual void ExecuteUpdateLevelUpScreenCmd() {
            this.LevelUpScreen.UpdateLevelUpScreenCmd.OnNext(new UpdateLevelUpScreenCmdCommand() {
                        Sender = this.LevelUpScreen});
        }
        
        /// <summary>
        /// Overwrites any Sender the caller set, so the model always appears as the sender.
        /// </summary>
        public virtual void ExecuteGetRewardCmd(GetRewardCmdCommand command) {
            command.Sender = this.LevelUpScreen;
            this.LevelUpScreen.GetRewardCmd.OnNext(command);
        }
        
        public virtual void ExecuteUpdateLevelUpScreenCmd(UpdateLevelUpScreenCmdCommand command) {
            command.Sender = this.LevelUpScreen;
            this.LevelUpScreen.UpdateLevelUpScreenCmd.OnNext(command);
        }
    }
}
