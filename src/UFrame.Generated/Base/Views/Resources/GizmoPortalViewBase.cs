namespace RenleDor.AEX {
	using Invert.StateMachine;
	using RenleDor.AEX;
	using System;
	using System.Linq;
	using UniRx;
	using UnityEngine;
	using UnityEngine.Serialization;
	using uFrame.Kernel;
	using uFrame.Attributes;
	using uFrame.Serialization;
	using uFrame.IOC;
	using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
	public class GizmoPortalViewBase : GizmoView {

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public sylalia.GizmoPortal _MyGizmoPortal;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public sylalia.GizmoPortal _TargetGizmoPortal;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public ViewBase _ColliderVM;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public bool _NeedAnExit;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public GizmoPortalViewModel _TargetGizmoPortalVM;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public bool _DynamicEnable;

		[SerializeField(), FormerlySerializedAs("_DynamicEnableonlyWhenChanged"), HideInInspector(), UFGroup("DynamicEnable")] protected bool _DynamicEnableOnlyWhenChanged;

		[SerializeField(), HideInInspector()][UFToggleGroup("MainObjectPassed")]
		public bool _BindMainObjectPassed = true;

		[SerializeField(), HideInInspector()][UFToggleGroup("DynamicEnable")]
		public bool _BindDynamicEnable = true;

		[SerializeField(), HideInInspector()][UFToggleGroup("GizmoPortalInit")]
		public bool _BindGizmoPortalInit = true;

		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}

		public override Type ViewModelType {
			get {
				return typeof(GizmoPortalViewModel);
			}
		}
        
        /// <summary>
        /// Gets the bound GizmoPortalViewModel instance.
        /// </summary> 
		public GizmoPortalViewModel GizmoPortal {
			get {
				return ((GizmoPortalViewModel)(ViewModelObject));
			}
		}
        
        /// <summary>
        /// Binds the properties from the serialized view to the view model instance.
        /// </summary>
        /// <param name="model">The view model reference whose properties will be initialized.</param>
        protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);

			var GizmoPortalViewModel = ((GizmoPortalViewModel)(model));
			GizmoPortalViewModel.MyGizmoPortal = this._MyGizmoPortal;
			GizmoPortalViewModel.TargetGizmoPortal = this._TargetGizmoPortal;
			GizmoPortalViewModel.ColliderVM = ((this._ColliderVM == null) ? null : (ViewService.FetchViewModel(this._ColliderVM) as GizmoPortalColliderViewModel));
			GizmoPortalViewModel.NeedAnExit = this._NeedAnExit;
			GizmoPortalViewModel.TargetGizmoPortalVM = this._TargetGizmoPortalVM;
			GizmoPortalViewModel.DynamicEnable = this._DynamicEnable;
		}
        
        /// <summary>
        /// Binds the observables.
        /// </summary>
        public override void Bind() {
			base.Bind();
			if (this._BindMainObjectPassed) {
				ViewBindings.BindCommandExecuted<MainObjectPassedCommand>(this, this.GizmoPortal.MainObjectPassed, this.MainObjectPassedExecuted);
			}
			if (this._BindDynamicEnable) {
				ViewBindings.BindProperty<System.Boolean>(this, this.GizmoPortal.DynamicEnableProperty, this.DynamicEnableChanged, _DynamicEnableOnlyWhenChanged);
			}
			if (this._BindGizmoPortalInit) {
				ViewBindings.BindCommandExecuted<GizmoPortalInitCommand>(this, this.GizmoPortal.GizmoPortalInit, this.GizmoPortalInitExecuted);
			}
		}
        
        /// <summary>
        /// Occurs when resolving the 'MainObjectPassedCommand' command.
        /// </summary>
        /// <param name="command">command The resolved command to be passed.</param>
        /// <remarks>
        /// This method is invoked by the "MainObjectPassed" signal.
        /// </remarks>
        public virtual void MainObjectPassedExecuted(MainObjectPassedCommand command) {
		}
        
        /// <summary>
        /// Occurs when resolving the 'DynamicEnable' property.
        /// </summary>
        /// <remarks>
        /// This method is raised when DynamicEnable property is changed.
        /// </remarks>
        public virtual void DynamicEnableChanged(System.Boolean arg1) {
		}
        
        /// <summary>
        /// Occurs when resolving the 'GizmoPortalInitCommand' command.
        /// </summary>
        /// <param name="command">command The resolved command to be passed.</param>
        /// <remarks>
        /// This method is invoked by the "GizmoPortalInit" signal.
        /// </remarks>
        public virtual void GizmoPortalInitExecuted(GizmoPortalInitCommand command) {
		}
        
        /// <summary>
        /// Raises the 'MainObjectPassed' signal.
        /// </summary>
        /// <remarks>
        /// Use this method to raise this signal manually.
        /// </remarks>
        public virtual void ExecuteMainObjectPassed()
        {
            GizmoPortal.MainObjectPassed.OnNext(new MainObjectPassedCommand { Sender = GizmoPortal });
        }
        
        /// <summary>
        /// Raises the 'GizmoPortalInit' signal.
        /// </summary>
        /// <remarks>
        /// Use this method to raise this signal manually.
        /// </remarks>
        public virtual void ExecuteGizmoPortalInit()
        {
            GizmoPortal.GizmoPortalInit.OnNext(new GizmoPortalInitCommand { Sender = GizmoPortal });
        }
        
        /// <summary>
        /// Invokes the "MainObjectPassed" signal.
        /// </summary>
        /// <remarks>
        /// Use this method to invoke this signal manually.
        /// </remarks>
        public virtual void ExecuteMainObjectPassed(MainObjectPassedCommand command)
        {
            command.Sender = GizmoPortal;
            GizmoPortal.MainObjectPassed.OnNext(command);
        }
        
        /// <summary>
        /// Invokes the "GizmoPortalInit" signal.
        /// </summary>
        /// <remarks>
        /// Use this method to invoke this signal manually.
        /// </remarks>
        public virtual void ExecuteGizmoPortalInit(GizmoPortalInitCommand command)
        {
            command.Sender = GizmoPortal;
            GizmoPortal.GizmoPortalInit.OnNext(command);
        }
    }
}
