/*
 * Binds a box-opening screen to an OpenBoxScreenViewModel that is driven entirely by commands,
 * since no values are copied into the model at initialization. Bind can subscribe Executed hooks
 * to five commands: ShowGiftCmd, GetDoubleAwardCmd, ShowSnailCmd, ShowButtons and FlyIndexGiftCmd,
 * each behind its own flag. The Execute methods send seven commands, adding WatchAdsCmd and
 * ShowGiftOnStepCmd, which this class sends but never observes. Each command has two Execute
 * methods: a parameterless one that builds a fresh command, and an overload that stamps the sender
 * on a command the caller supplies.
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
    /// A view that can be bound to the OpenBoxScreenViewModel
    /// </summary>
    public partial class OpenBoxScreenViewBase : MenuCommonScreenView {
        
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType {
            get { return typeof(OpenBoxScreenViewModel); }
        }
        
        public OpenBoxScreenViewModel OpenBoxScreen {
            get {
                return ((OpenBoxScreenViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            // No view-side values exist for this model, so the override adds nothing to the base
            // call.
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
            // The five flags are independent, so any combination of command hooks can be active. A
            // hook whose flag is off is never called.
            if (this._BindShowGiftCmd) {
                ViewBindings.BindCommandExecuted(this, this.OpenBoxScreen.ShowGiftCmd, this.ShowGiftCmdExecuted);
            }
            if (this._BindGetDoubleAwardCmd) {
                ViewBindings.BindCommandExecuted(this, this.OpenBoxScreen.GetDoubleAwardCmd, this.GetDoubleAwardCmdExecuted);
            }
            if (this._BindShowSnailCmd) {
                ViewBindings.BindCommandExecuted(this, this.OpenBoxScreen.ShowSnailCmd, this.ShowSnailCmdExecuted);
            }
            if (this._BindShowButtons) {
                // ShowButtons has no Cmd suffix, and its command type is ShowButtonsCommand. Its
                // hook and Execute methods follow that same naming.
                ViewBindings.BindCommandExecuted(this, this.OpenBoxScreen.ShowButtons, this.ShowButtonsExecuted);
            }
            if (this._BindFlyIndexGiftCmd) {
                ViewBindings.BindCommandExecuted(this, this.OpenBoxScreen.FlyIndexGiftCmd, this.FlyIndexGiftCmdExecuted);
            }
        }
        
        /// <summary>
        /// All five hooks are empty. Overriding one has an effect only while its matching _Bind
        /// flag is set.
        /// </summary>
        public virtual void ShowGiftCmdExecuted(ShowGiftCmdCommand command) {
        }
        
        public virtual void GetDoubleAwardCmdExecuted(GetDoubleAwardCmdCommand command) {
        }
        
        public virtual void ShowSnailCmdExecuted(ShowSnailCmdCommand command) {
        }
        
        public virtual void ShowButtonsExecuted(ShowButtonsCommand command) {
        }
        
        public virtual void FlyIndexGiftCmdExecuted(FlyIndexGiftCmdCommand command) {
        }
        
        /// <summary>
        /// Each parameterless Execute method creates a new command object per call, with Sender set
        /// to the model.
        /// </summary>
        public virtual void ExecuteShowGiftCmd() {
            this.OpenBoxScreen.ShowGiftCmd.OnNext(new ShowGiftCmdCommand() {
                        Sender = this.OpenBoxScreen});
        }
        
        /// <summary>
        /// Bind sets up no Executed hook for WatchAdsCmd, so sending it produces no callback on
        /// this class.
        /// </summary>
        public virtual void ExecuteWatchAdsCmd() {
            this.OpenBoxScreen.WatchAdsCmd.OnNext(new WatchAdsCmdCommand() {
                        Sender = this.OpenBoxScreen});
        }
        
        public virtual void ExecuteGetDoubleAwardCmd() {
            this.OpenBoxScreen.GetDoubleAwardCmd.OnNext(new GetDoubleAwardCmdCommand() {
                        Sender = this.OpenBoxScreen});
        }
        
        /// <summary>
        /// ShowGiftOnStepCmd is likewise sent here without any matching Executed hook in Bind.
        /// </summary>
        public virtual void ExecuteShowGiftOnStepCmd() {
            this.OpenBoxScreen.ShowGiftOnStepCmd.OnNext(new ShowGiftOnStepCmdCommand() {
                        Sender = this.OpenBoxScreen});
        }
        
        public virtual void ExecuteFlyIndexGiftCmd() {
            this.OpenBoxScreen.FlyIndexGiftCmd.OnNext(new FlyIndexGiftCmdCommand() {
                        Sender = this.OpenBoxScreen});
        }
        
        public virtual void ExecuteShowButtons() {
            this.OpenBoxScreen.ShowButtons.OnNext(new ShowButtonsCommand() {
                        Sender = this.OpenBoxScreen});
        }
        
        public virtual void ExecuteShowSnailCmd() {
            this.OpenBoxScreen.ShowSnailCmd.OnNext(new ShowSnailCmdCommand() {
                        Sender = this.OpenBoxScreen});
        }
        
        /// <summary>
        /// The command overloads overwrite whatever Sender the caller set, then publish the
        /// caller's own object instead of a new one.
        /// </summary>
        public virtual void ExecuteShowGiftCmd(ShowGiftCmdCommand command) {
            command.Sender = this.OpenBoxScreen;
            this.OpenBoxScreen.ShowGiftCmd.OnNext(command);
        }
        
        public virtual void ExecuteWatchAdsCmd(WatchAdsCmdCommand command) {
            command.Sender = this.OpenBoxScreen;
            this.OpenBoxScreen.WatchAdsCmd.OnNext(command);
        }
        
        public virtual void ExecuteGetDoubleAwardCmd(GetDoubleAwardCmdCommand command) {
            command.Sender = this.OpenBoxScreen;
            this.OpenBoxScreen.GetDoubleAwardCmd.OnNext(command);
        }
        
        public virtual void ExecuteShowGiftOnStepCmd(ShowGiftOnStepCmdCommand command) {
            command.Sender = this.OpenBoxScreen;
            this.OpenBoxScreen.ShowGiftOnStepCmd.OnNext(command);
        }
        
        public virtual void ExecuteFlyIndexGiftCmd(FlyIndexGiftCmdCommand command) {
            command.Sender = this.OpenBoxScreen;
            this.OpenBoxScreen.FlyIndexGiftCmd.OnNext(command);
        }
        
        /// <summary>
        /// Same stamping as the other overloads; a ShowButtons sent this way also reaches
        /// ShowButtonsExecuted when _BindShowButtons is set.
        /// </summary>
        public virtual void ExecuteShowButtons(ShowButtonsCommand command) {
            command.Sender = this.OpenBoxScreen;
            this.OpenBoxScreen.ShowButtons.OnNext(command);
        }
        
        public virtual void ExecuteShowSnailCmd(ShowSnailCmdCommand command) {
            command.Sender = this.OpenBoxScreen;
            this.OpenBoxScreen.ShowSnailCmd.OnNext(command);
        }
    }
}
