/*
 * Binds the menu root's Screens collection to child views. Each screen view model in it gets a
 * view from ScreensCreateView, and subclasses can react through ScreensAdded and ScreensRemoved,
 * which do nothing here.
 */
namespace RenleDor.AEX {
    using System;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UnityEngine;

    public class MenuRootViewBase : ViewBase {
        
        /// <summary>
        /// The created screen views are parented under this Transform. It is passed to
        /// BindToViewCollection together with the view-first flag below.
        /// </summary>
        [UFGroup("Screens")]
        [SerializeField()]
        [HideInInspector()]
        protected Transform _ScreensParent;
        
        [UFGroup("Screens")]
        [SerializeField()]
        [HideInInspector()]
        protected bool _ScreensViewFirst;
        
        [UFToggleGroup("Screens")]
        [HideInInspector()]
        public bool _BindScreens = true;
        
        public override string DefaultIdentifier {
            get {
                return "MenuRoot";
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(MenuRootViewModel);
            }
        }
        
        /// <summary>
        /// Casts the bound view model, so a bound model of another type throws InvalidCastException
        /// when this is read.
        /// </summary>
        public MenuRootViewModel MenuRoot {
            get {
                return ((MenuRootViewModel)(base.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
            // With the toggle cleared, this view creates and removes no screen views for changes
            // to Screens.
            if (this._BindScreens) {
                this.BindToViewCollection<MenuCommonScreenViewModel>(this, this.MenuRoot.Screens, this.ScreensCreateView, this.ScreensAdded, this.ScreensRemoved, this._ScreensParent, this._ScreensViewFirst);
            }
        }
        
        public virtual ViewBase ScreensCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void ScreensAdded(ViewBase view) {
        }
        
        public virtual void ScreensRemoved(ViewBase view) {
        }
    }
}
