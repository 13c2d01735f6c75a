/*
 * A base view for a target-object view model. Bind routes the model's Reach command to an
 * overridable ReachExecuted when _BindReach is true. The ExecuteReach overloads send Reach
 * commands with the model stamped as Sender.
 */
namespace RenleDor.AEX {
    using uFrame.MVVM.Bindings;
    using uFrame.Kernel;
    using uFrame.MVVM.Services;
    using System;
    using UniRx;
    using Invert.StateMachine;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.Attributes;
    using uFrame.Serialization;
    using uFrame.MVVM;
    


    public class TargetObjectViewBase : StageElementView {

        [UFToggleGroup("Reach")]
        [UnityEngine.HideInInspector()]
        public bool _BindReach = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(TargetObjectViewModel);
            }
        }
        
        /// <summary>
        /// Direct cast, so it throws when the model is not a TargetObjectViewModel.
        /// </summary>
        public TargetObjectViewModel TargetObject {
            get {
                return (TargetObjectViewModel)this.ViewModelObject;
            }
        }
        
        /// <summary>
        /// No inspector fields to copy, so only the base initialization runs.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
        }

        public override void Bind() {
            base.Bind();
            if (this._BindReach == true) {
                this.BindCommandExecuted<ReachCommand>(TargetObject.Reach, ReachExecuted);
            }
        }
        
        public virtual void ReachExecuted(ReachCommand command) {
        }
        
        public virtual void ExecuteReach() {
            this.TargetObject.Reach.OnNext(new ReachCommand() {
                Sender = this.TargetObject,
            });
        }
        
        /// <summary>
        /// Overwrites the caller's Sender before pushing the same instance.
        /// </summary>
        public virtual void ExecuteReach(ReachCommand command) {
            command.Sender = this.TargetObject;
            this.TargetObject.Reach.OnNext(command);
        }
    }
}
