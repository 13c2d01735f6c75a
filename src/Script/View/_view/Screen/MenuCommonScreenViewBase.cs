/*
 * A base view for a menu screen. On Bind it connects three of the screen view model's properties
 * to change handlers and three of its commands to executed handlers, each only when its Bind
 * toggle is set. All six handlers are empty here, so a subclass overrides the ones it needs. Each
 * property's OnlyWhenChanged flag is handed to ViewBindings.BindProperty unchanged.
 */
using System;
using uFrame.Attributes;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using RenleDor.AEX;
using UniRx;
namespace RenleDor.AEX {
    public class MenuCommonScreenViewBase : ViewBase {
        
        /// <summary>
        /// FormerlySerializedAs makes Unity read a value stored under the older spelling into this
        /// field, so existing scenes and prefabs keep their setting.
        /// </summary>
        [FormerlySerializedAs("_IsActiveonlyWhenChanged")]
        [UFGroup("IsActive")]
        [SerializeField]
        [HideInInspector()]
        protected bool _IsActiveOnlyWhenChanged;
        
        [FormerlySerializedAs("_CanReceiveEventonlyWhenChanged")]
        [UFGroup("CanReceiveEvent")]
        [SerializeField]
        [HideInInspector()]
        protected bool _CanReceiveEventOnlyWhenChanged;
        
        [FormerlySerializedAs("_FunctionTypeonlyWhenChanged")]
        [UFGroup("FunctionType")]
        [SerializeField]
        [HideInInspector()]
        protected bool _FunctionTypeOnlyWhenChanged;
        
        /// <summary>
        /// Each Bind toggle defaults to true. Clearing one in the inspector skips only that binding
        /// in Bind, and Bind then never connects its handler.
        /// </summary>
        [UFToggleGroup("IsActive")]
        [HideInInspector()]
        public bool _BindIsActive = true;
        
        [UFToggleGroup("CanReceiveEvent")]
        [HideInInspector()]
        public bool _BindCanReceiveEvent = true;
        
        [UFToggleGroup("FunctionType")]
        [HideInInspector()]
        public bool _BindFunctionType = true;
        
        [UFToggleGroup("QuitScreenCmd")]
        [HideInInspector()]
        public bool _BindQuitScreenCmd = true;
        
        [UFToggleGroup("AddScreenUIContainerCmd")]
        [HideInInspector()]
        public bool _BindAddScreenUIContainerCmd = true;
        
        [UFToggleGroup("GetCurrentScreenSiblingIndex")]
        [HideInInspector()]
        public bool _BindGetCurrentScreenSiblingIndex = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(MenuCommonScreenViewModel);
            }
        }
        
        /// <summary>
        /// Casts the bound view model, so a model of another type throws InvalidCastException when
        /// this is read.
        /// </summary>
        public MenuCommonScreenViewModel MenuCommonScreen {
            get {
                return ((MenuCommonScreenViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindIsActive) {
                // The stored flag is passed as BindProperty's onlyWhenChanged argument. In uFrame
                // it decides whether the handler also gets the current value at bind time, or only
                // later changes.
                ViewBindings.BindProperty(this, this.MenuCommonScreen.IsActiveProperty, this.IsActiveChanged, this._IsActiveOnlyWhenChanged);
            }
            if (this._BindCanReceiveEvent) {
                ViewBindings.BindProperty(this, this.MenuCommonScreen.CanReceiveEventProperty, this.CanReceiveEventChanged, this._CanReceiveEventOnlyWhenChanged);
            }
            if (this._BindFunctionType) {
                ViewBindings.BindProperty(this, this.MenuCommonScreen.FunctionTypeProperty, this.FunctionTypeChanged, this._FunctionTypeOnlyWhenChanged);
            }
            if (this._BindQuitScreenCmd) {
                ViewBindings.BindCommandExecuted(this, this.MenuCommonScreen.QuitScreenCmd, this.QuitScreenCmdExecuted);
            }
            if (this._BindAddScreenUIContainerCmd) {
                ViewBindings.BindCommandExecuted(this, this.MenuCommonScreen.AddScreenUIContainerCmd, this.AddScreenUIContainerCmdExecuted);
            }
            if (this._BindGetCurrentScreenSiblingIndex) {
                // GetCurrentScreenSiblingIndex is a command even though it lacks the Cmd suffix,
                // and it is bound the same way as the two commands before it.
                ViewBindings.BindCommandExecuted(this, this.MenuCommonScreen.GetCurrentScreenSiblingIndex, this.GetCurrentScreenSiblingIndexExecuted);
            }
        }
        
        public virtual void IsActiveChanged(bool arg1) {
        }
        
        public virtual void CanReceiveEventChanged(bool arg1) {
        }
        
        /// <summary>
        /// FunctionType arrives as a plain int, and what it means is left to the overriding
        /// subclass.
        /// </summary>
        public virtual void FunctionTypeChanged(int arg1) {
        }
        
        public virtual void QuitScreenCmdExecuted(QuitScreenCmdCommand command) {
        }
        
        public virtual void AddScreenUIContainerCmdExecuted(AddScreenUIContainerCmdCommand command) {
        }
        
        public virtual void GetCurrentScreenSiblingIndexExecuted(GetCurrentScreenSiblingIndexCommand command) {
        }
    }
}
