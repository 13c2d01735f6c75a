using UnityEngine;
using UFrame = uFrame.MVVM;
using System;
using uFrame.MVVM;
using Invert.StateMachine;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;

namespace RenleDor.AEX {
    /// <summary>
    /// A view for the TIIRootViewModel.
    /// <para>To override this view, you can edit 'TIIRoot.cs'.</para>
    /// <para>This allows you to modify the view and update without worrying about overwriting data.</para>
    /// </summary>
    public class TIIRootViewBase : ViewBase {

        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public GameViewModel _Game;
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public string _NextTSNid;
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public string _RollbackTSNid;
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public string _tsn_id;
        [SerializeField, HideInInspector]
        [UFGroup("TiiStatus")]
        [UnityEngine.Serialization.FormerlySerializedAs("_TiiStatusonlyWhenChanged")]
        protected bool _TiiStatusOnlyWhenChanged = false;
        [HideInInspector, UFToggleGroup("TIIAddDialogBox")]
        public bool _BindTIIAddDialogBox = true;
        
        [HideInInspector, UFToggleGroup("TIIClearDialogBox")]
        public bool _BindTIIClearDialogBox = true;
        
        [HideInInspector, UFToggleGroup("TIIAddBlackMask")]
        public bool _BindTIIAddBlackMask = true;
        
        [HideInInspector, UFToggleGroup("TIIClearBlackMask")]
        public bool _BindTIIClearBlackMask = true;
        
        [HideInInspector, UFToggleGroup("TIIAddStage")]
        public bool _BindTIIAddStage = true;
        
        [HideInInspector, UFToggleGroup("TIIClearStage")]
        public bool _BindTIIClearStage = true;
        
        [HideInInspector, UFToggleGroup("TiiStatus")]
        public bool _BindTiiStatus = true;
        
        [HideInInspector, UFToggleGroup("TiiAddDemo")]
        public bool _BindTiiAddDemo = true;
        
        [HideInInspector, UFToggleGroup("TiiClearDemo")]
        public bool _BindTiiClearDemo = true;
        public TIIRootViewBase() {
        }

        public override string DefaultIdentifier {
            get {
                return "TIIRoot";
            }
        }
        public override System.Type ViewModelType {
            get {
                return typeof(TIIRootViewModel);
            }
        }

        /// <summary>
        /// Gets the view model for this TIIRootView.
        /// </summary>
        public TIIRootViewModel TIIRoot {
            get {
                return (TIIRootViewModel)base.ViewModelObject;
            }
        }

        /// <summary>
        /// This method does the initial view model Initialization.
        /// Use this method to initialize the default state of your view model.
        /// This is called before anything else
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            TIIRootViewModel viewModel = (TIIRootViewModel)model;
            viewModel.Game = this._Game;
            viewModel.NextTSNid = this._NextTSNid;
            viewModel.RollbackTSNid = this._RollbackTSNid;
            viewModel.tsn_id = this._tsn_id;
        }
        public override void Bind() {
            base.Bind();
            if (this._BindTIIAddDialogBox) {
                this.BindCommandExecuted(this.TIIRoot.TIIAddDialogBox, this.TIIAddDialogBoxExecuted);
            }
            if (this._BindTIIClearDialogBox) {
                this.BindCommandExecuted(this.TIIRoot.TIIClearDialogBox, this.TIIClearDialogBoxExecuted);
            }
            if (this._BindTIIAddBlackMask) {
                this.BindCommandExecuted(this.TIIRoot.TIIAddBlackMask, this.TIIAddBlackMaskExecuted);
            }
            if (this._BindTIIClearBlackMask) {
                this.BindCommandExecuted(this.TIIRoot.TIIClearBlackMask, this.TIIClearBlackMaskExecuted);
            }
            if (this._BindTIIAddStage) {
                this.BindCommandExecuted(this.TIIRoot.TIIAddStage, this.TIIAddStageExecuted);
            }
            if (this._BindTIIClearStage) {
                this.BindCommandExecuted(this.TIIRoot.TIIClearStage, this.TIIClearStageExecuted);
            }
            if (this._BindTiiStatus) {
                ViewBindings.BindStateProperty(this, this.TIIRoot.TiiStatusProperty, TiiStatusChanged, this._TiiStatusOnlyWhenChanged);
            }
            if (this._BindTiiAddDemo) {
                this.BindCommandExecuted(this.TIIRoot.TiiAddDemo, this.TiiAddDemoExecuted);
            }
            if (this._BindTiiClearDemo) {
                this.BindCommandExecuted(this.TIIRoot.TiiClearDemo, this.TiiClearDemoExecuted);
            }
        }
        
        /// <summary>
        /// This method will be invoked when the TIIAddDialogBoxExecuted is executed on the server or locally.
        /// </summary>
        public virtual void TIIAddDialogBoxExecuted(TIIAddDialogBoxCommand command) {
        }
        /// <summary>
        /// This method will be invoked when the TIIClearDialogBoxExecuted is executed on the server or locally.
        /// </summary>
        public virtual void TIIClearDialogBoxExecuted(TIIClearDialogBoxCommand command) {
        }
        /// <summary>
        /// This method will be invoked when the TIIAddBlackMaskExecuted is executed on the server or locally.
        /// </summary>
        public virtual void TIIAddBlackMaskExecuted(TIIAddBlackMaskCommand command) {
        }
        /// <summary>
        /// This method will be invoked when the TIIClearBlackMaskExecuted is executed on the server or locally.
        /// </summary>
        public virtual void TIIClearBlackMaskExecuted(TIIClearBlackMaskCommand command) {
        }
        /// <summary>
        /// This method will be invoked when the TIIAddStageExecuted is executed on the server or locally.
        /// </summary>
        public virtual void TIIAddStageExecuted(TIIAddStageCommand command) {
        }
        /// <summary>
        /// This method will be invoked when the TIIClearStageExecuted is executed on the server or locally.
        /// </summary>
        public virtual void TIIClearStageExecuted(TIIClearStageCommand command) {
        }
        public virtual void TiiStatusChanged(State arg1) {
            if ((arg1 is TiiStandby)) {
                OnTiiStandby();
            }
            if ((arg1 is TiiTapNextWait)) {
                OnTiiTapNextWait();
            }
            if ((arg1 is TiiCompleted)) {
                OnTiiCompleted();
            }
            if ((arg1 is TiiStageStart)) {
                OnTiiStageStart();
            }
            if ((arg1 is TiiFailedCompleted)) {
                OnTiiFailedCompleted();
            }
            if ((arg1 is TiiTimer)) {
                OnTiiTimer();
            }
            if ((arg1 is TiiSpecialCmdWait)) {
                OnTiiSpecialCmdWait();
            }
        }
        public virtual void OnTiiStandby() {
        }
        public virtual void OnTiiTapNextWait() {
        }
        public virtual void OnTiiCompleted() {
        }
        public virtual void OnTiiStageStart() {
        }
        public virtual void OnTiiFailedCompleted() {
        }
        public virtual void OnTiiTimer() {
        }
        public virtual void OnTiiSpecialCmdWait() {
        }
        /// <summary>
        /// This method will be invoked when the TiiAddDemoExecuted is executed on the server or locally.
        /// </summary>
        public virtual void TiiAddDemoExecuted(TiiAddDemoCommand command) {
        }
        /// <summary>
        /// This method will be invoked when the TiiClearDemoExecuted is executed on the server or locally.
        /// </summary>
        public virtual void TiiClearDemoExecuted(TiiClearDemoCommand command) {
        }
        public virtual void ExecuteTIIAddDialogBox(TIIAddDialogBoxCommand command) {
            command.Sender = this.TIIRoot;
            this.TIIRoot.TIIAddDialogBox.OnNext(command);
        }
        public virtual void ExecuteTIIClearDialogBox(TIIClearDialogBoxCommand command) {
            command.Sender = this.TIIRoot;
            this.TIIRoot.TIIClearDialogBox.OnNext(command);
        }
        public virtual void ExecuteTIIAddBlackMask(TIIAddBlackMaskCommand command) {
            command.Sender = this.TIIRoot;
            this.TIIRoot.TIIAddBlackMask.OnNext(command);
        }
        public virtual void ExecuteTIIClearBlackMask(TIIClearBlackMaskCommand command) {
            command.Sender = this.TIIRoot;
            this.TIIRoot.TIIClearBlackMask.OnNext(command);
        }
        public virtual void ExecuteTIIAddStage(TIIAddStageCommand command) {
            command.Sender = this.TIIRoot;
            this.TIIRoot.TIIAddStage.OnNext(command);
        }
        public virtual void ExecuteTIIClearStage(TIIClearStageCommand command) {
            command.Sender = this.TIIRoot;
            this.TIIRoot.TIIClearStage.OnNext(command);
        }
        public virtual void ExecuteTiiAddDemo(TiiAddDemoCommand command) {
            command.Sender = this.TIIRoot;
            this.TIIRoot.TiiAddDemo.OnNext(command);
        }
        public virtual void ExecuteTiiClearDemo(TiiClearDemoCommand command) {
            command.Sender = this.TIIRoot;
            this.TIIRoot.TiiClearDemo.OnNext(command);
        }
    }
}
