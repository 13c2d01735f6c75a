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
	public class GainObjectViewBase : ViewBase {

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public Vector3 _Position;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public float _DelayTime;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public string _GainsType;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public float _FlyDuration;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public Vector3 _TargetPosition;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public float _Multiple;

		[SerializeField(), FormerlySerializedAs("_StatusonlyWhenChanged"), HideInInspector(), UFGroup("Status")] protected bool _StatusOnlyWhenChanged;

		[SerializeField(), HideInInspector()][UFToggleGroup("BeGained")]
		public bool _BindBeGained = true;

		[SerializeField(), HideInInspector()][UFToggleGroup("Status")]
		public bool _BindStatus = true;

		[SerializeField(), HideInInspector()][UFToggleGroup("Shine")]
		public bool _BindShine = true;

		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}

		public override Type ViewModelType {
			get {
				return typeof(GainObjectViewModel);
			}
		}
        
        /// <summary>
        /// Gets the bound GainObjectViewModel instance.
        /// </summary> 
		public GainObjectViewModel GainObject {
			get {
				return ((GainObjectViewModel)(ViewModelObject));
			}
		}
        
        /// <summary>
        /// Binds the properties from the serialized view to the view model instance.
        /// </summary>
        /// <param name="model">The view model reference whose properties will be initialized.</param>
        protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);

			var GainObjectViewModel = ((GainObjectViewModel)(model));
			GainObjectViewModel.Position = this._Position;
			GainObjectViewModel.DelayTime = this._DelayTime;
			GainObjectViewModel.GainsType = this._GainsType;
			GainObjectViewModel.FlyDuration = this._FlyDuration;
			GainObjectViewModel.TargetPosition = this._TargetPosition;
			GainObjectViewModel.Multiple = this._Multiple;
		}
        
        /// <summary>
        /// Binds the observables.
        /// </summary>
        public override void Bind() {
			base.Bind();
			if (this._BindBeGained) {
				ViewBindings.BindCommandExecuted<BeGainedCommand>(this, this.GainObject.BeGained, this.BeGainedExecuted);
			}
			if (this._BindStatus) {
				ViewBindings.BindStateProperty<State>(this, this.GainObject.StatusProperty, this.StatusChanged, _StatusOnlyWhenChanged);
			}
			if (this._BindShine) {
				ViewBindings.BindCommandExecuted<ShineCommand>(this, this.GainObject.Shine, this.ShineExecuted);
			}
		}
        
        /// <summary>
        /// Occurs when resolving the 'BeGainedCommand' command.
        /// </summary>
        /// <param name="command">command The resolved command to be passed.</param>
        /// <remarks>
        /// This method is invoked by the "BeGained" signal.
        /// </remarks>
        public virtual void BeGainedExecuted(BeGainedCommand command) {
		}
        
        /// <summary>
        /// Occurs when resolving the 'Status' property.
        /// </summary>
        /// <remarks>
        /// This method is raised when Status property is changed.
        /// </remarks>
        public virtual void StatusChanged(State arg1) {
			if ((arg1 is RenleDor.AEX.GainObject_Invisibly)) {
				this.OnGainObject_Invisibly();
			}
			if ((arg1 is RenleDor.AEX.GainObject_WaitForClick)) {
				this.OnGainObject_WaitForClick();
			}
			if ((arg1 is RenleDor.AEX.GainObject_BeClicking)) {
				this.OnGainObject_BeClicking();
			}
			if ((arg1 is RenleDor.AEX.GainObject_FlyToTarget)) {
				this.OnGainObject_FlyToTarget();
			}
			if ((arg1 is RenleDor.AEX.GainObject_ArrivedTarget)) {
				this.OnGainObject_ArrivedTarget();
			}
			if ((arg1 is RenleDor.AEX.GainObject_Over)) {
				this.OnGainObject_Over();
			}
		}

		public virtual void OnGainObject_Invisibly() {
		}

		public virtual void OnGainObject_WaitForClick() {
		}

		public virtual void OnGainObject_BeClicking() {
		}

		public virtual void OnGainObject_FlyToTarget() {
		}

		public virtual void OnGainObject_ArrivedTarget() {
		}

		public virtual void OnGainObject_Over() {
		}
        
        /// <summary>
        /// Occurs when resolving the 'ShineCommand' command.
        /// </summary>
        /// <param name="command">command The resolved command to be passed.</param>
        /// <remarks>
        /// This method is invoked by the "Shine" signal.
        /// </remarks>
        public virtual void ShineExecuted(ShineCommand command) {
		}
        
        /// <summary>
        /// Raises the 'BeGained' signal.
        /// </summary>
        /// <remarks>
        /// Use this method to raise this signal manually.
        /// </remarks>
        public virtual void ExecuteBeGained()
        {
            GainObject.BeGained.OnNext(new BeGainedCommand { Sender = GainObject });
        }
        
        /// <summary>
        /// Raises the 'Shine' signal.
        /// </summary>
        /// <remarks>
        /// Use this method to raise this signal manually.
        /// </remarks>
        public virtual void ExecuteShine()
        {
            GainObject.Shine.OnNext(new ShineCommand { Sender = GainObject });
        }
        
        /// <summary>
        /// Invokes the "BeGained" signal.
        /// </summary>
        /// <remarks>
        /// Use this method to invoke this signal manually.
        /// </remarks>
        public virtual void ExecuteBeGained(BeGainedCommand command)
        {
            command.Sender = GainObject;
            GainObject.BeGained.OnNext(command);
        }
        
        /// <summary>
        /// Invokes the "Shine" signal.
        /// </summary>
        /// <remarks>
        /// Use this method to invoke this signal manually.
        /// </remarks>
        public virtual void ExecuteShine(ShineCommand command)
        {
            command.Sender = GainObject;
            GainObject.Shine.OnNext(command);
        }
    }
}
