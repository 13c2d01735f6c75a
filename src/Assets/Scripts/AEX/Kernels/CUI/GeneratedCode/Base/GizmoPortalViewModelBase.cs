/*
 * Holds the observable state and command signals for a portal view model built on GizmoViewModel.
 * Bind must run first: it creates both signals and all eight P property objects, and until then
 * every wrapper property dereferences a null field. Bind then wires SelfId and TargetId as
 * computed values. Each is recalculated by ComputeSelfId or ComputeTargetId whenever its single
 * dependency, MyGizmoPortal or TargetGizmoPortal, changes. Read and Write persist the two flags,
 * and ColliderVM only on deep serialization. FillCommands and FillProperties describe the members
 * to the framework.
 */
using System;
using System.Linq;
using uFrame.MVVM;
namespace RenleDor.AEX {

    
    public class GizmoPortalViewModelBase  : GizmoViewModel {
        /// <summary>
        /// Handle of the current SelfId computation; ResetSelfId disposes it before making a new
        /// one, so one computation at a time drives SelfIdProperty.
        /// </summary>
        private System.IDisposable _SelfIdDisposable;
        
        private System.IDisposable _TargetIdDisposable;
        
        /// <summary>
        /// Null until Bind assigns it, like every P field here.
        /// </summary>
        private uFrame.MVVM.P<System.String> _SelfIdProperty;
        
        private uFrame.MVVM.P<System.String> _TargetIdProperty;
        
        /// <summary>
        /// The only dependency of the SelfId computation, so assigning MyGizmoPortal triggers
        /// ComputeSelfId.
        /// </summary>
        private uFrame.MVVM.P<sylalia.GizmoPortal> _MyGizmoPortalProperty;
        
        /// <summary>
        /// The only dependency of the TargetId computation.
        /// </summary>
        private uFrame.MVVM.P<sylalia.GizmoPortal> _TargetGizmoPortalProperty;
        
        /// <summary>
        /// The single view-model-typed property, and the only one written and read solely when the
        /// stream deep-serializes.
        /// </summary>
        private uFrame.MVVM.P<GizmoPortalColliderViewModel> _ColliderVMProperty;
        
        private uFrame.MVVM.P<System.Boolean> _NeedAnExitProperty;
        
        private uFrame.MVVM.P<GizmoPortalViewModel> _TargetGizmoPortalVMProperty;
        
        private uFrame.MVVM.P<System.Boolean> _DynamicEnableProperty;

        /// <summary>
        /// Both signals are created in Bind, so the Execute methods fail with a null reference
        /// before it.
        /// </summary>
        private uFrame.MVVM.Signal<MainObjectPassedCommand> _MainObjectPassed;

        private uFrame.MVVM.Signal<GizmoPortalInitCommand> _GizmoPortalInit;

        public GizmoPortalViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.P<System.String> SelfIdProperty {
            get {
                return _SelfIdProperty;
            }
            set {
                _SelfIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<System.String> TargetIdProperty {
            get {
                return _TargetIdProperty;
            }
            set {
                _TargetIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<sylalia.GizmoPortal> MyGizmoPortalProperty {
            get {
                return _MyGizmoPortalProperty;
            }
            set {
                _MyGizmoPortalProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<sylalia.GizmoPortal> TargetGizmoPortalProperty {
            get {
                return _TargetGizmoPortalProperty;
            }
            set {
                _TargetGizmoPortalProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<GizmoPortalColliderViewModel> ColliderVMProperty {
            get {
                return _ColliderVMProperty;
            }
            set {
                _ColliderVMProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<System.Boolean> NeedAnExitProperty {
            get {
                return _NeedAnExitProperty;
            }
            set {
                _NeedAnExitProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<GizmoPortalViewModel> TargetGizmoPortalVMProperty {
            get {
                return _TargetGizmoPortalVMProperty;
            }
            set {
                _TargetGizmoPortalVMProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<System.Boolean> DynamicEnableProperty {
            get {
                return _DynamicEnableProperty;
            }
            set {
                _DynamicEnableProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes go through SelfIdProperty.Value, so they share the P object's change
        /// notifications.
        /// </summary>
        public virtual System.String SelfId {
            get {
                return this.SelfIdProperty.Value;
            }
            set {
                this.SelfIdProperty.Value = value;
            }
        }
        
        public virtual System.String TargetId {
            get {
                return this.TargetIdProperty.Value;
            }
            set {
                this.TargetIdProperty.Value = value;
            }
        }
        
        public virtual sylalia.GizmoPortal MyGizmoPortal {
            get {
                return this.MyGizmoPortalProperty.Value;
            }
            set {
                this.MyGizmoPortalProperty.Value = value;
            }
        }
        
        public virtual sylalia.GizmoPortal TargetGizmoPortal {
            get {
                return this.TargetGizmoPortalProperty.Value;
            }
            set {
                this.TargetGizmoPortalProperty.Value = value;
            }
        }
        
        public virtual GizmoPortalColliderViewModel ColliderVM {
            get {
                return this.ColliderVMProperty.Value;
            }
            set {
                this.ColliderVMProperty.Value = value;
            }
        }
        
        public virtual System.Boolean NeedAnExit {
            get {
                return this.NeedAnExitProperty.Value;
            }
            set {
                this.NeedAnExitProperty.Value = value;
            }
        }
        
        public virtual GizmoPortalViewModel TargetGizmoPortalVM {
            get {
                return this.TargetGizmoPortalVMProperty.Value;
            }
            set {
                this.TargetGizmoPortalVMProperty.Value = value;
            }
        }
        
        public virtual System.Boolean DynamicEnable {
            get {
                return this.DynamicEnableProperty.Value;
            }
            set {
                this.DynamicEnableProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.Signal<MainObjectPassedCommand> MainObjectPassed {
            get {
                return _MainObjectPassed;
            }
            set {
                _MainObjectPassed = value;
            }
        }

        public virtual uFrame.MVVM.Signal<GizmoPortalInitCommand> GizmoPortalInit {
            get {
                return _GizmoPortalInit;
            }
            set {
                _GizmoPortalInit = value;
            }
        }
        
        /// <summary>
        /// Order matters: the P objects must exist before the two Reset calls, because they read
        /// _SelfIdProperty, _TargetIdProperty and the dependency properties; calling them earlier
        /// would hit null fields.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.MainObjectPassed = new uFrame.MVVM.Signal<MainObjectPassedCommand>(this);
            this.GizmoPortalInit = new uFrame.MVVM.Signal<GizmoPortalInitCommand>(this);
            // The name string identifies the property to the framework and matches the wrapper
            // property's name.
            _SelfIdProperty = new uFrame.MVVM.P<System.String>(this, "SelfId");
            _TargetIdProperty = new uFrame.MVVM.P<System.String>(this, "TargetId");
            _MyGizmoPortalProperty = new uFrame.MVVM.P<sylalia.GizmoPortal>(this, "MyGizmoPortal");
            _TargetGizmoPortalProperty = new uFrame.MVVM.P<sylalia.GizmoPortal>(this, "TargetGizmoPortal");
            _ColliderVMProperty = new uFrame.MVVM.P<GizmoPortalColliderViewModel>(this, "ColliderVM");
            _NeedAnExitProperty = new uFrame.MVVM.P<System.Boolean>(this, "NeedAnExit");
            _TargetGizmoPortalVMProperty = new uFrame.MVVM.P<GizmoPortalViewModel>(this, "TargetGizmoPortalVM");
            _DynamicEnableProperty = new uFrame.MVVM.P<System.Boolean>(this, "DynamicEnable");
            // Starts the computations; Reset disposes nothing on this first call because the
            // handle fields are still null.
            this.ResetSelfId();
            this.ResetTargetId();
        }
        
        /// <summary>
        /// Each call builds a new, empty command and pushes it through the signal to its
        /// subscribers.
        /// </summary>
        public virtual void ExecuteMainObjectPassed() {
            this.MainObjectPassed.OnNext(new MainObjectPassedCommand());
        }

        public virtual void ExecuteGizmoPortalInit() {
            this.GizmoPortalInit.OnNext(new GizmoPortalInitCommand());
        }
        
        /// <summary>
        /// Mirrors Write key for key. On a shallow stream ColliderVM is left as it was. The ids,
        /// both portals and TargetGizmoPortalVM are never persisted.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            if (stream.DeepSerialize) {
                this.ColliderVM = stream.DeserializeObject<GizmoPortalColliderViewModel>("ColliderVM");
            }
            // The two flags are read whatever the DeepSerialize setting.
            this.NeedAnExit = stream.DeserializeBool("NeedAnExit");
            this.DynamicEnable = stream.DeserializeBool("DynamicEnable");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                stream.SerializeObject("ColliderVM", this.ColliderVM);
            }
            stream.SerializeBool("NeedAnExit", this.NeedAnExit);
            stream.SerializeBool("DynamicEnable", this.DynamicEnable);
        }

        /// <summary>
        /// ParameterType void marks both commands as taking no argument, matching the Execute
        /// methods that send an empty command.
        /// </summary>
        protected override void FillCommands (System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands (list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("MainObjectPassed", this.MainObjectPassed) {
                        ParameterType=typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("GizmoPortalInit", this.GizmoPortalInit) {
                        ParameterType=typeof(void)});
        }
        
        /// <summary>
        /// The last flag is set only for SelfId and TargetId, the two properties Bind makes
        /// computed. The first is set only for ColliderVM, the one view-model-typed property.
        /// </summary>
        protected override void FillProperties (System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties (list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_SelfIdProperty, false, false, false, true));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_TargetIdProperty, false, false, false, true));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_MyGizmoPortalProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_TargetGizmoPortalProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ColliderVMProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_NeedAnExitProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_TargetGizmoPortalVMProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_DynamicEnableProperty, false, false, false, false));
        }

        /// <summary>
        /// Yields exactly one property, MyGizmoPortalProperty. ResetSelfId copies the sequence into
        /// an array when it runs, so an override yielding different dependents takes effect only
        /// after ResetSelfId is called again.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<uFrame.MVVM.IObservableProperty> GetSelfIdDependents() {
            yield return MyGizmoPortalProperty;
            if (MyGizmoPortalProperty.Value != null) {
            }
        }
        
        public virtual System.Collections.Generic.IEnumerable<uFrame.MVVM.IObservableProperty> GetTargetIdDependents() {
            yield return TargetGizmoPortalProperty;
            if (TargetGizmoPortalProperty.Value != null) {
            }
        }
        
        /// <summary>
        /// Safe to call repeatedly: the old subscription is disposed first. A new computation then
        /// re-evaluates ComputeSelfId whenever a dependent changes, and its handle is registered
        /// for disposal with this view model.
        /// </summary>
        public virtual void ResetSelfId() {
            if ((_SelfIdDisposable != null)) {
                _SelfIdDisposable.Dispose();
            }
            this._SelfIdDisposable = _SelfIdProperty.ToComputed(ComputeSelfId, this.GetSelfIdDependents().ToArray()).DisposeWith(this);
        }
        
        /// <summary>
        /// Same pattern as ResetSelfId, using TargetGizmoPortalProperty as the single dependency.
        /// </summary>
        public virtual void ResetTargetId() {
            if ((_TargetIdDisposable != null)) {
                _TargetIdDisposable.Dispose();
            }
            this._TargetIdDisposable = _TargetIdProperty.ToComputed(ComputeTargetId, this.GetTargetIdDependents().ToArray()).DisposeWith(this);
        }
        /// <summary>
        /// Both defaults return null; GizmoPortalViewModel overrides them.
        /// </summary>
        public virtual System.String ComputeSelfId() {
            return default(System.String);
        }
        public virtual System.String ComputeTargetId() {
            return default(System.String);
        }
    }
}
