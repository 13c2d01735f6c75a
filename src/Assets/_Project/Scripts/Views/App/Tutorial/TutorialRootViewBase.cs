/*
 * Base view of the tutorial root in uFrame MVVM. Bind subscribes to the view model's FlowStatus
 * state machine and to its ResetStage and FinishTutorial commands, each behind an inspector
 * toggle. FlowStatusChanged tests the new state against every tutorial state type and calls the
 * matching OnTFS_ hook. All hooks and command handlers are empty virtual methods for a subclass to
 * override, and ExecuteResetStage forwards to the view model.
 */
namespace RenleDor.AEX {
    using System;
    using Invert.StateMachine;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UnityEngine;
    
    
    public class TutorialRootViewBase : ViewBase {
        
        /// <summary>
        /// Passed as BindStateProperty's third argument; serialized but hidden from the inspector.
        /// </summary>
        [UFGroup("FlowStatus")]
        [SerializeField()]
        [HideInInspector()]
        protected bool _FlowStatusOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind skips the FlowStatus subscription, and no OnTFS_ hook is reached
        /// through this class.
        /// </summary>
        [UFToggleGroup("FlowStatus")]
        [HideInInspector()]
        public bool _BindFlowStatus = true;
        
        /// <summary>
        /// When false, ResetStageExecuted is not bound to the ResetStage command.
        /// </summary>
        [UFToggleGroup("ResetStage")]
        [HideInInspector()]
        public bool _BindResetStage = true;
        
        /// <summary>
        /// When false, FinishTutorialExecuted is not bound to the FinishTutorial command.
        /// </summary>
        [UFToggleGroup("FinishTutorial")]
        [HideInInspector()]
        public bool _BindFinishTutorial = true;
        
        public override string DefaultIdentifier {
            get {
                // A fixed identifier, unlike the shop item views, which keep the base one.
                return "TutorialRoot";
            }
        }
        
        public override Type ViewModelType {
            get {
                // The view model type this view declares, and the type TutorialRoot casts to.
                return typeof(TutorialRootViewModel);
            }
        }
        
        public TutorialRootViewModel TutorialRoot {
            get {
                // Explicit cast: it throws InvalidCastException if a view model of another type is
                // bound, and gives null when none is.
                return ((TutorialRootViewModel)(base.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Copies no inspector values into the model, unlike the shop item views.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            // Runs first. Each enabled subscription then reads TutorialRoot, so a view model of
            // the declared type must already be bound.
            base.Bind();
            if (this._BindFlowStatus) {
                // Hands each new State of FlowStatusProperty to FlowStatusChanged.
                this.BindStateProperty(this.TutorialRoot.FlowStatusProperty, this.FlowStatusChanged, this._FlowStatusOnlyWhenChanged);
            }
            if (this._BindResetStage) {
                // Subscribes ResetStageExecuted to run after each execution of ResetStage.
                this.BindCommandExecuted(this.TutorialRoot.ResetStage, this.ResetStageExecuted);
            }
            if (this._BindFinishTutorial) {
                this.BindCommandExecuted(this.TutorialRoot.FinishTutorial, this.FinishTutorialExecuted);
            }
        }
        
        /// <summary>
        /// Independent ifs with no else. A state matching several types, such as a subclass of
        /// another, fires each matching hook in the order checked, and a null state fires none.
        /// </summary>
        public virtual void FlowStatusChanged(Invert.StateMachine.State arg1) {
            // Checks follow declaration order, not stage order: TutorialEnd comes after stage
            // four, PreStart_s3 after stage five and LoginModeChoose after stage six.
            if ((arg1 is TFS_Assets)) {
                this.OnTFS_Assets();
            }
            if ((arg1 is TFS_Stage)) {
                this.OnTFS_Stage();
            }
            if ((arg1 is TFS_GameStart)) {
                this.OnTFS_GameStart();
            }
            if ((arg1 is TFS_GameEnd)) {
                this.OnTFS_GameEnd();
            }
            if ((arg1 is TFS_ShowHint)) {
                this.OnTFS_ShowHint();
            }
            if ((arg1 is TFS_AfterDrawEnd)) {
                this.OnTFS_AfterDrawEnd();
            }
            if ((arg1 is TFS_Stage_s2)) {
                this.OnTFS_Stage_s2();
            }
            if ((arg1 is TFS_ShowHint_s2)) {
                this.OnTFS_ShowHint_s2();
            }
            if ((arg1 is TFS_GameStart_s2)) {
                this.OnTFS_GameStart_s2();
            }
            if ((arg1 is TFS_AfterDrawEnd_s2)) {
                this.OnTFS_AfterDrawEnd_s2();
            }
            if ((arg1 is TFS_GameEnd_s2)) {
                this.OnTFS_GameEnd_s2();
            }
            if ((arg1 is TFS_Stage_s3)) {
                this.OnTFS_Stage_s3();
            }
            if ((arg1 is TFS_ShowHint_s3)) {
                this.OnTFS_ShowHint_s3();
            }
            if ((arg1 is TFS_GameStart_s3)) {
                this.OnTFS_GameStart_s3();
            }
            if ((arg1 is TFS_AfterDrawEnd_s3)) {
                this.OnTFS_AfterDrawEnd_s3();
            }
            if ((arg1 is TFS_GameEnd_s3)) {
                this.OnTFS_GameEnd_s3();
            }
            if ((arg1 is TFS_Stage_s4)) {
                this.OnTFS_Stage_s4();
            }
            if ((arg1 is TFS_ShowHint_s4)) {
                this.OnTFS_ShowHint_s4();
            }
            if ((arg1 is TFS_GameStart_s4)) {
                this.OnTFS_GameStart_s4();
            }
            if ((arg1 is TFS_AfterDrawEnd_s4)) {
                this.OnTFS_AfterDrawEnd_s4();
            }
            if ((arg1 is TFS_GameEnd_s4)) {
                this.OnTFS_GameEnd_s4();
            }
            if ((arg1 is TFS_TutorialEnd)) {
                this.OnTFS_TutorialEnd();
            }
            if ((arg1 is TFS_Stage_s5)) {
                this.OnTFS_Stage_s5();
            }
            if ((arg1 is TFS_ShowHint_s5)) {
                this.OnTFS_ShowHint_s5();
            }
            if ((arg1 is TFS_GameStart_s5)) {
                this.OnTFS_GameStart_s5();
            }
            if ((arg1 is TFS_AfterDrawEnd_s5)) {
                this.OnTFS_AfterDrawEnd_s5();
            }
            if ((arg1 is TFS_GameEnd_s5)) {
                this.OnTFS_GameEnd_s5();
            }
            if ((arg1 is TFS_PreStart_s3)) {
                this.OnTFS_PreStart_s3();
            }
            if ((arg1 is TFS_Stage_s6)) {
                this.OnTFS_Stage_s6();
            }
            if ((arg1 is TFS_ShowHint_s6)) {
                this.OnTFS_ShowHint_s6();
            }
            if ((arg1 is TFS_GameStart_s6)) {
                this.OnTFS_GameStart_s6();
            }
            if ((arg1 is TFS_AfterDrawEnd_s6)) {
                this.OnTFS_AfterDrawEnd_s6();
            }
            if ((arg1 is TFS_GameEnd_s6)) {
                this.OnTFS_GameEnd_s6();
            }
            if ((arg1 is TFS_LoginModeChoose)) {
                this.OnTFS_LoginModeChoose();
            }
            if ((arg1 is TFS_Stage_s7)) {
                this.OnTFS_Stage_s7();
            }
            if ((arg1 is TFS_ShowHint_s7)) {
                this.OnTFS_ShowHint_s7();
            }
            if ((arg1 is TFS_GameStart_s7)) {
                this.OnTFS_GameStart_s7();
            }
            if ((arg1 is TFS_AfterDrawEnd_s7)) {
                this.OnTFS_AfterDrawEnd_s7();
            }
            if ((arg1 is TFS_GameEnd_s7)) {
                this.OnTFS_GameEnd_s7();
            }
            if ((arg1 is TFS_Stage_s8)) {
                this.OnTFS_Stage_s8();
            }
            if ((arg1 is TFS_ShowHint_s8)) {
                this.OnTFS_ShowHint_s8();
            }
            if ((arg1 is TFS_GameStart_s8)) {
                this.OnTFS_GameStart_s8();
            }
            if ((arg1 is TFS_AfterDrawEnd_s8)) {
                this.OnTFS_AfterDrawEnd_s8();
            }
            if ((arg1 is TFS_GameEnd_s8)) {
                this.OnTFS_GameEnd_s8();
            }
            if ((arg1 is TFS_Stage_s9)) {
                this.OnTFS_Stage_s9();
            }
            if ((arg1 is TFS_ShowHint_s9)) {
                this.OnTFS_ShowHint_s9();
            }
            if ((arg1 is TFS_GameStart_s9)) {
                this.OnTFS_GameStart_s9();
            }
            if ((arg1 is TFS_AfterDrawEnd_s9)) {
                this.OnTFS_AfterDrawEnd_s9();
            }
            if ((arg1 is TFS_GameEnd_s9)) {
                this.OnTFS_GameEnd_s9();
            }
            // Checked last, after stage nine.
            if ((arg1 is TFS_TestStage)) {
                this.OnTFS_TestStage();
            }
        }
        
        /// <summary>
        /// Empty by default; override it to react when the flow reaches this state.
        /// </summary>
        public virtual void OnTFS_Assets() {
        }
        
        /// <summary>
        /// Stage one's hooks carry no suffix. Stages two to nine add _s2 to _s9, each with Stage,
        /// ShowHint, GameStart, AfterDrawEnd and GameEnd.
        /// </summary>
        public virtual void OnTFS_Stage() {
        }
        
        public virtual void OnTFS_GameStart() {
        }
        
        public virtual void OnTFS_GameEnd() {
        }
        
        public virtual void OnTFS_ShowHint() {
        }
        
        public virtual void OnTFS_AfterDrawEnd() {
        }
        
        public virtual void OnTFS_Stage_s2() {
        }
        
        public virtual void OnTFS_ShowHint_s2() {
        }
        
        public virtual void OnTFS_GameStart_s2() {
        }
        
        public virtual void OnTFS_AfterDrawEnd_s2() {
        }
        
        public virtual void OnTFS_GameEnd_s2() {
        }
        
        /// <summary>
        /// Only stage three also has a PreStart hook, which is declared further down.
        /// </summary>
        public virtual void OnTFS_Stage_s3() {
        }
        
        public virtual void OnTFS_ShowHint_s3() {
        }
        
        public virtual void OnTFS_GameStart_s3() {
        }
        
        public virtual void OnTFS_AfterDrawEnd_s3() {
        }
        
        public virtual void OnTFS_GameEnd_s3() {
        }
        
        public virtual void OnTFS_Stage_s4() {
        }
        
        public virtual void OnTFS_ShowHint_s4() {
        }
        
        public virtual void OnTFS_GameStart_s4() {
        }
        
        public virtual void OnTFS_AfterDrawEnd_s4() {
        }
        
        public virtual void OnTFS_GameEnd_s4() {
        }
        
        /// <summary>
        /// Not tied to a stage suffix; reached when the flow enters TFS_TutorialEnd.
        /// </summary>
        public virtual void OnTFS_TutorialEnd() {
        }
        
        public virtual void OnTFS_Stage_s5() {
        }
        
        public virtual void OnTFS_ShowHint_s5() {
        }
        
        public virtual void OnTFS_GameStart_s5() {
        }
        
        public virtual void OnTFS_AfterDrawEnd_s5() {
        }
        
        public virtual void OnTFS_GameEnd_s5() {
        }
        
        /// <summary>
        /// Belongs to stage three, though it is declared after stage five's hooks.
        /// </summary>
        public virtual void OnTFS_PreStart_s3() {
        }
        
        public virtual void OnTFS_Stage_s6() {
        }
        
        public virtual void OnTFS_ShowHint_s6() {
        }
        
        public virtual void OnTFS_GameStart_s6() {
        }
        
        public virtual void OnTFS_AfterDrawEnd_s6() {
        }
        
        public virtual void OnTFS_GameEnd_s6() {
        }
        
        /// <summary>
        /// Reached for TFS_LoginModeChoose, a state outside the per-stage set.
        /// </summary>
        public virtual void OnTFS_LoginModeChoose() {
        }
        
        public virtual void OnTFS_Stage_s7() {
        }
        
        public virtual void OnTFS_ShowHint_s7() {
        }
        
        public virtual void OnTFS_GameStart_s7() {
        }
        
        public virtual void OnTFS_AfterDrawEnd_s7() {
        }
        
        public virtual void OnTFS_GameEnd_s7() {
        }
        
        public virtual void OnTFS_Stage_s8() {
        }
        
        public virtual void OnTFS_ShowHint_s8() {
        }
        
        public virtual void OnTFS_GameStart_s8() {
        }
        
        public virtual void OnTFS_AfterDrawEnd_s8() {
        }
        
        public virtual void OnTFS_GameEnd_s8() {
        }
        
        public virtual void OnTFS_Stage_s9() {
        }
        
        public virtual void OnTFS_ShowHint_s9() {
        }
        
        public virtual void OnTFS_GameStart_s9() {
        }
        
        public virtual void OnTFS_AfterDrawEnd_s9() {
        }
        
        public virtual void OnTFS_GameEnd_s9() {
        }
        
        /// <summary>
        /// For TFS_TestStage, the last type that FlowStatusChanged checks.
        /// </summary>
        public virtual void OnTFS_TestStage() {
        }
        
        /// <summary>
        /// Called after the view model's ResetStage command runs, if _BindResetStage was set at
        /// Bind; empty by default.
        /// </summary>
        public virtual void ResetStageExecuted(ResetStageCommand command) {
        }
        
        /// <summary>
        /// Works the same way for FinishTutorial, under _BindFinishTutorial.
        /// </summary>
        public virtual void FinishTutorialExecuted(FinishTutorialCommand command) {
        }
        
        public virtual void ExecuteResetStage() {
            // Delegates to the view model's ExecuteResetStage; the view keeps no reset logic of
            // its own.
            this.TutorialRoot.ExecuteResetStage();
        }
    }
}
