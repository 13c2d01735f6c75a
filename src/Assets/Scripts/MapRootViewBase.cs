using System;
using System.Linq;
using uFrame.Attributes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using RenleDor.AEX;
using uFrame.MVVM.Services;
using UniRx;
namespace RenleDor.AEX {
    public class MapRootViewBase : ViewBase {
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public System.Type _CurrentScreenType;

        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public ViewBase _HotArea;
        
        /// <summary>
        /// The group name that contains property settings for Screens
        /// </summary>
        [UFGroup("Screens")]
        [SerializeField]
        [FormerlySerializedAs("_Screensparent")]
        [HideInInspector()]
        protected Transform _ScreensParent;
        
        [FormerlySerializedAs("_ScreensviewFirst")]
        [UFGroup("Screens")]
        [SerializeField]
        [HideInInspector()]
        protected bool _ScreensViewFirst;
        
        [UFToggleGroup("Screens")]
        [HideInInspector()]
        public bool _BindScreens = true;
        
        /// <summary>
        /// The default identifier used for this view when instantiating it, or resolving from the container
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return "MapRoot";
            }
        }
        
        /// <summary>
        /// The type of view model this view uses
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(MapRootViewModel);
            }
        }
        
        /// <summary>
        /// The typed view model object.  
        /// When this view is initialized, if a view model exists the view will be automatically set for you in the view model.  
        /// This object is the direct link to your view models source logic, methods, and properties that are decorated with uFrame attributes.
        /// </summary>
        public MapRootViewModel MapRoot {
            get {
                return ((MapRootViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            MapRootViewModel concreteModel = ((MapRootViewModel)(model));
            concreteModel.CurrentScreenType = this._CurrentScreenType;
            concreteModel.HotArea = this._HotArea == null ? null : ViewService.FetchViewModel(this._HotArea) as HotAreaViewModel;
        }
        
        /// <summary>
        /// Callback used to register all uFrame the command/signal/collection bindings.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindScreens) {
                this.BindToViewCollection(this, this.MapRoot.Screens, this.ScreensCreateView, this.ScreensAdded, this.ScreensRemoved, this._ScreensParent, this._ScreensViewFirst);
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
