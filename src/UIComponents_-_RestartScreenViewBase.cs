/*
 * Binds a restart screen to a RestartScreenViewModel. The model has no view-seeded values or bound
 * properties here. The class only sends RestartCmd and PlayTutorialCmd to the model, either as new
 * commands or as caller-built ones whose Sender it overwrites.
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
    /// A view that can be bound to the RestartScreenViewModel
    /// </summary>
    public partial class RestartScreenViewBase : MenuCommonScreenView {
        
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType {
            get { return typeof(RestartScreenViewModel); }
        }
        
        public RestartScreenViewModel RestartScreen {
            get {
                return ((RestartScreenViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            // Adds nothing to the base initialization, because no values are copied from this view
            // into the model.
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            // Nothing is subscribed here, so this class gets no callback when either command
            // executes.
            base.Bind();
        }
        
        /// <summary>
        /// Builds a new command on each call, with Sender set to the model, so whatever handles the
        /// command can tell which model raised it.
        /// </summary>
        public virtual void ExecuteRestartCmd() {
            this.RestartScreen.RestartCmd.OnNext(new RestartCmdCommand() {
                        Sender = this.RestartScreen});
        }
        
        public virtual void ExecutePlayTutorialCmd() {
            this.RestartScreen.PlayTutorialCmd.OnNext(new PlayTutorialCmdCommand() {
                        Sender = this.RestartScreen});
        }
        
        /// <summary>
        /// Replaces any Sender already on the supplied command before publishing it.
        /// </summary>
        public virtual void ExecuteRestartCmd(RestartCmdCommand command) {
            command.Sender = this.RestartScreen;
            this.RestartScreen.RestartCmd.OnNext(command);
        }
        
        /// <summary>
        /// Same stamping for a caller-built PlayTutorialCmdCommand.
        /// </summary>
        public virtual void ExecutePlayTutorialCmd(PlayTutorialCmdCommand command) {
            command.Sender = this.RestartScreen;
            this.RestartScreen.PlayTutorialCmd.OnNext(command);
        }
    }
}
