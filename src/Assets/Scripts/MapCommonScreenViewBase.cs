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
    public class MapCommonScreenViewBase : ViewBase {
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public bool _IsActive;
        
        [FormerlySerializedAs("_IsActiveonlyWhenChanged")]
        [UFGroup("IsActive")]
        [SerializeField]
        [HideInInspector()]
        protected bool _IsActiveOnlyWhenChanged;
        
        [UFToggleGroup("IsActive")]
        [HideInInspector()]
        public bool _BindIsActive = true;
        
        /// <summary>
        /// The default identifier used for this view when instantiating it, or resolving from the container
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// The type of view model this view uses
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(MapCommonScreenViewModel);
            }
        }
        
        /// <summary>
        /// The typed view model object.  
        /// When this view is initialized, if a view model exists the view will be automatically set for you in the view model.  
        /// This object is the direct link to your view models source logic, methods, and properties that are decorated with uFrame attributes.
        /// </summary>
        public MapCommonScreenViewModel MapCommonScreen {
            get {
                return ((MapCommonScreenViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            MapCommonScreenViewModel concreteModel = ((MapCommonScreenViewModel)(model));
            concreteModel.IsActive = this._IsActive;
        }
        
        /// <summary>
        /// Callback used to register all uFrame the command/signal/collection bindings.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindIsActive) {
                this.BindProperty<bool>(this, this.MapCommonScreen.IsActiveProperty, this.IsActiveChanged, this._IsActiveOnlyWhenChanged);
            }
        }
        
        public virtual void IsActiveChanged(bool arg1) {
        }
        
        public virtual void ExecuteCloseMapScreen() {
            var command = new CloseMapScreenCommand();
            command.Sender = this.MapCommonScreen;
            this.MapCommonScreen.CloseMapScreen.OnNext(command);
        }

        public virtual void ExecuteCloseMapScreen(CloseMapScreenCommand command) {
            command.Sender = this.MapCommonScreen;
            this.MapCommonScreen.CloseMapScreen.OnNext(command);
        }
    }
}
