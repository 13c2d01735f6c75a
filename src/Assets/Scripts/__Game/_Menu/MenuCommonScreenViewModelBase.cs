/*
 * Holds a menu screen's observable state, ten P<T> properties and seven Signal commands, together
 * with their serialization. Bind creates every signal and property, so the value wrappers and
 * Execute methods throw NullReferenceException if they are used before it. Each Execute method
 * publishes a fresh command object on its signal, and MenuCommonScreenControllerBase points that
 * signal's Action at a matching handler when it initializes the model. Read and Write carry the
 * ten values under string keys, and FillCommands and FillProperties list the same signals and
 * property stores.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class MenuCommonScreenViewModelBase : ViewModel {
        /// <summary>
        /// These are the backing stores for the observable properties. Each stays null until Bind
        /// assigns it a P&lt;T&gt; named after its property.
        /// </summary>
        private P<bool> _IsActiveProperty;
        
        private P<bool> _IsFixedProperty;
        
        private P<bool> _IsPopupProperty;
        
        /// <summary>
        /// OpenType, FunctionType and SiblingIndex are plain int codes, and nothing in this class
        /// limits their range or gives the numbers a meaning.
        /// </summary>
        private P<int> _OpenTypeProperty;
        
        private P<bool> _CanReceiveEventProperty;
        
        private P<string> _GUIAnimationFlagProperty;
        
        private P<string> _GUIAnimationClipNameProperty;
        
        private P<int> _FunctionTypeProperty;
        
        private P<int> _SiblingIndexProperty;
        
        private P<bool> _HaveScreenUIContentProperty;
        
        /// <summary>
        /// These are the backing stores for the command signals. They are also null until Bind
        /// runs, and the Execute methods read them.
        /// </summary>
        private Signal<CloseCommand> _Close;
        
        private Signal<RefreshScreenCmdCommand> _RefreshScreenCmd;
        
        private Signal<QuitScreenCmdCommand> _QuitScreenCmd;
        
        private Signal<InitScreenAfterBindCmdCommand> _InitScreenAfterBindCmd;
        
        private Signal<InitScreenBindCmdCommand> _InitScreenBindCmd;
        
        private Signal<AddScreenUIContainerCmdCommand> _AddScreenUIContainerCmd;
        
        private Signal<GetCurrentScreenSiblingIndexCommand> _GetCurrentScreenSiblingIndex;

        /// <summary>
        /// The constructor only passes the aggregator on. Properties and signals are created later,
        /// in Bind.
        /// </summary>
        public MenuCommonScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// Each P&lt;T&gt; accessor can swap the whole observable object, and the value wrappers
        /// below then read and write whichever object is current.
        /// </summary>
        public virtual P<bool> IsActiveProperty {
            get {
                return _IsActiveProperty;
            }
            set {
                _IsActiveProperty = value;
            }
        }

        public virtual P<bool> IsFixedProperty {
            get {
                return _IsFixedProperty;
            }
            set {
                _IsFixedProperty = value;
            }
        }

        public virtual P<bool> IsPopupProperty {
            get {
                return _IsPopupProperty;
            }
            set {
                _IsPopupProperty = value;
            }
        }

        public virtual P<int> OpenTypeProperty {
            get {
                return _OpenTypeProperty;
            }
            set {
                _OpenTypeProperty = value;
            }
        }

        public virtual P<bool> CanReceiveEventProperty {
            get {
                return _CanReceiveEventProperty;
            }
            set {
                _CanReceiveEventProperty = value;
            }
        }

        public virtual P<string> GUIAnimationFlagProperty {
            get {
                return _GUIAnimationFlagProperty;
            }
            set {
                _GUIAnimationFlagProperty = value;
            }
        }

        public virtual P<string> GUIAnimationClipNameProperty {
            get {
                return _GUIAnimationClipNameProperty;
            }
            set {
                _GUIAnimationClipNameProperty = value;
            }
        }

        public virtual P<int> FunctionTypeProperty {
            get {
                return _FunctionTypeProperty;
            }
            set {
                _FunctionTypeProperty = value;
            }
        }

        public virtual P<int> SiblingIndexProperty {
            get {
                return _SiblingIndexProperty;
            }
            set {
                _SiblingIndexProperty = value;
            }
        }

        public virtual P<bool> HaveScreenUIContentProperty {
            get {
                return _HaveScreenUIContentProperty;
            }
            set {
                _HaveScreenUIContentProperty = value;
            }
        }

        /// <summary>
        /// The plain-value wrappers dereference their P&lt;T&gt; on every get and set, so any of
        /// them throws NullReferenceException before Bind. After Bind, they read and write
        /// P&lt;T&gt;.Value.
        /// </summary>
        public virtual bool IsActive {
            get {
                return IsActiveProperty.Value;
            }
            set {
                IsActiveProperty.Value = value;
            }
        }

        public virtual bool IsFixed {
            get {
                return IsFixedProperty.Value;
            }
            set {
                IsFixedProperty.Value = value;
            }
        }

        public virtual bool IsPopup {
            get {
                return IsPopupProperty.Value;
            }
            set {
                IsPopupProperty.Value = value;
            }
        }

        public virtual int OpenType {
            get {
                return OpenTypeProperty.Value;
            }
            set {
                OpenTypeProperty.Value = value;
            }
        }

        /// <summary>
        /// This is virtual so MenuCommonScreenViewModel can override the setter to ignore writes
        /// while ReceiveEventLock is set. Read also assigns through this member.
        /// </summary>
        public virtual bool CanReceiveEvent {
            get {
                return CanReceiveEventProperty.Value;
            }
            set {
                CanReceiveEventProperty.Value = value;
            }
        }

        public virtual string GUIAnimationFlag {
            get {
                return GUIAnimationFlagProperty.Value;
            }
            set {
                GUIAnimationFlagProperty.Value = value;
            }
        }

        public virtual string GUIAnimationClipName {
            get {
                return GUIAnimationClipNameProperty.Value;
            }
            set {
                GUIAnimationClipNameProperty.Value = value;
            }
        }

        public virtual int FunctionType {
            get {
                return FunctionTypeProperty.Value;
            }
            set {
                FunctionTypeProperty.Value = value;
            }
        }

        /// <summary>
        /// Nothing in this class computes SiblingIndex. It changes only through this setter,
        /// through a replaced property object, or through Read.
        /// </summary>
        public virtual int SiblingIndex {
            get {
                return SiblingIndexProperty.Value;
            }
            set {
                SiblingIndexProperty.Value = value;
            }
        }

        public virtual bool HaveScreenUIContent {
            get {
                return HaveScreenUIContentProperty.Value;
            }
            set {
                HaveScreenUIContentProperty.Value = value;
            }
        }

        /// <summary>
        /// The signal accessors are virtual and settable. Bind assigns through them, so an override
        /// of these setters runs during Bind.
        /// </summary>
        public virtual Signal<CloseCommand> Close {
            get {
                return _Close;
            }
            set {
                _Close = value;
            }
        }

        public virtual Signal<RefreshScreenCmdCommand> RefreshScreenCmd {
            get {
                return _RefreshScreenCmd;
            }
            set {
                _RefreshScreenCmd = value;
            }
        }

        public virtual Signal<QuitScreenCmdCommand> QuitScreenCmd {
            get {
                return _QuitScreenCmd;
            }
            set {
                _QuitScreenCmd = value;
            }
        }

        public virtual Signal<InitScreenAfterBindCmdCommand> InitScreenAfterBindCmd {
            get {
                return _InitScreenAfterBindCmd;
            }
            set {
                _InitScreenAfterBindCmd = value;
            }
        }

        public virtual Signal<InitScreenBindCmdCommand> InitScreenBindCmd {
            get {
                return _InitScreenBindCmd;
            }
            set {
                _InitScreenBindCmd = value;
            }
        }

        public virtual Signal<AddScreenUIContainerCmdCommand> AddScreenUIContainerCmd {
            get {
                return _AddScreenUIContainerCmd;
            }
            set {
                _AddScreenUIContainerCmd = value;
            }
        }

        public virtual Signal<GetCurrentScreenSiblingIndexCommand> GetCurrentScreenSiblingIndex {
            get {
                return _GetCurrentScreenSiblingIndex;
            }
            set {
                _GetCurrentScreenSiblingIndex = value;
            }
        }

        /// <summary>
        /// Bind must run before any property, wrapper or Execute method is used. Signals are
        /// assigned through their public setters, while the P&lt;T&gt; stores are written straight
        /// to the backing fields, so overrides of the P&lt;T&gt; accessors are bypassed here.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Each call builds new signal and property objects owned by this view model. If Bind
            // runs again after InitializeMenuCommonScreen, the new signals do not carry the
            // Actions the controller attached to the old ones.
            this.Close = new Signal<CloseCommand>(this);
            this.RefreshScreenCmd = new Signal<RefreshScreenCmdCommand>(this);
            this.QuitScreenCmd = new Signal<QuitScreenCmdCommand>(this);
            this.InitScreenAfterBindCmd = new Signal<InitScreenAfterBindCmdCommand>(this);
            this.InitScreenBindCmd = new Signal<InitScreenBindCmdCommand>(this);
            this.AddScreenUIContainerCmd = new Signal<AddScreenUIContainerCmdCommand>(this);
            this.GetCurrentScreenSiblingIndex = new Signal<GetCurrentScreenSiblingIndexCommand>(this);
            // The names given here match the keys that Read and Write use, and FillProperties
            // lists these same fields.
            this._IsActiveProperty = new P<bool>(this, "IsActive");
            this._IsFixedProperty = new P<bool>(this, "IsFixed");
            this._IsPopupProperty = new P<bool>(this, "IsPopup");
            this._OpenTypeProperty = new P<int>(this, "OpenType");
            this._CanReceiveEventProperty = new P<bool>(this, "CanReceiveEvent");
            this._GUIAnimationFlagProperty = new P<string>(this, "GUIAnimationFlag");
            this._GUIAnimationClipNameProperty = new P<string>(this, "GUIAnimationClipName");
            this._FunctionTypeProperty = new P<int>(this, "FunctionType");
            this._SiblingIndexProperty = new P<int>(this, "SiblingIndex");
            this._HaveScreenUIContentProperty = new P<bool>(this, "HaveScreenUIContent");
        }
        
        /// <summary>
        /// This publishes a new CloseCommand on the Close signal, whose Action
        /// MenuCommonScreenControllerBase sets to CloseHandler. The remaining Execute methods do
        /// the same for their own signals.
        /// </summary>
        public virtual void ExecuteClose() {
            Close.OnNext(new CloseCommand());
        }
        
        public virtual void ExecuteRefreshScreenCmd() {
            RefreshScreenCmd.OnNext(new RefreshScreenCmdCommand());
        }
        
        public virtual void ExecuteQuitScreenCmd() {
            QuitScreenCmd.OnNext(new QuitScreenCmdCommand());
        }
        
        public virtual void ExecuteInitScreenAfterBindCmd() {
            InitScreenAfterBindCmd.OnNext(new InitScreenAfterBindCmdCommand());
        }
        
        public virtual void ExecuteInitScreenBindCmd() {
            InitScreenBindCmd.OnNext(new InitScreenBindCmdCommand());
        }
        
        public virtual void ExecuteAddScreenUIContainerCmd() {
            AddScreenUIContainerCmd.OnNext(new AddScreenUIContainerCmdCommand());
        }
        
        public virtual void ExecuteGetCurrentScreenSiblingIndex() {
            GetCurrentScreenSiblingIndex.OnNext(new GetCurrentScreenSiblingIndexCommand());
        }

        /// <summary>
        /// Bind must have run first, because each assignment goes through a P&lt;T&gt;. Values are
        /// assigned through the public wrappers rather than the fields, so derived overrides apply:
        /// for instance, CanReceiveEvent stays unchanged on a model whose ReceiveEventLock is set.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.IsActive = stream.DeserializeBool("IsActive");
            this.IsFixed = stream.DeserializeBool("IsFixed");
            this.IsPopup = stream.DeserializeBool("IsPopup");
            this.OpenType = stream.DeserializeInt("OpenType");
            this.CanReceiveEvent = stream.DeserializeBool("CanReceiveEvent");
            this.GUIAnimationFlag = stream.DeserializeString("GUIAnimationFlag");
            this.GUIAnimationClipName = stream.DeserializeString("GUIAnimationClipName");
            this.FunctionType = stream.DeserializeInt("FunctionType");
            this.SiblingIndex = stream.DeserializeInt("SiblingIndex");
            this.HaveScreenUIContent = stream.DeserializeBool("HaveScreenUIContent");
        }
        
        /// <summary>
        /// Write stores the current values under the same ten keys that Read expects. Unlike
        /// MenuRootViewModelBase, nothing here depends on DeepSerialize.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsActive", IsActive);
            stream.SerializeBool("IsFixed", IsFixed);
            stream.SerializeBool("IsPopup", IsPopup);
            stream.SerializeInt("OpenType", OpenType);
            stream.SerializeBool("CanReceiveEvent", CanReceiveEvent);
            stream.SerializeString("GUIAnimationFlag", GUIAnimationFlag);
            stream.SerializeString("GUIAnimationClipName", GUIAnimationClipName);
            stream.SerializeInt("FunctionType", FunctionType);
            stream.SerializeInt("SiblingIndex", SiblingIndex);
            stream.SerializeBool("HaveScreenUIContent", HaveScreenUIContent);
        }

        /// <summary>
        /// This registers the seven signals by name with a void parameter type. They are the same
        /// signals the controller wires in InitializeMenuCommonScreen.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Close", this.Close) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("RefreshScreenCmd", this.RefreshScreenCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("QuitScreenCmd", this.QuitScreenCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("InitScreenAfterBindCmd", this.InitScreenAfterBindCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("InitScreenBindCmd", this.InitScreenBindCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("AddScreenUIContainerCmd", this.AddScreenUIContainerCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("GetCurrentScreenSiblingIndex", this.GetCurrentScreenSiblingIndex) {
                    ParameterType = typeof(void)
                });
        }

        /// <summary>
        /// This lists the ten P&lt;T&gt; stores with all four flags false. MenuRootViewModelBase
        /// passes true for the first two flags on its Screens collection.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IsActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsFixedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsPopupProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._OpenTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanReceiveEventProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GUIAnimationFlagProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GUIAnimationClipNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FunctionTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SiblingIndexProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._HaveScreenUIContentProperty, false, false, false, false));
        }
    }
}
