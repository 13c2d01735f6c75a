namespace RenleDor.AEX {
	using Invert.StateMachine;
	using RenleDor.AEX;
	using System;
	using System.Linq;
	using UniRx;
	using UnityEngine;
	using uFrame.Kernel;
	using uFrame.Attributes;
	using uFrame.Serialization;
	using uFrame.IOC;
	using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
	public class MainObject_SkillStarMagnetViewBase : MainObjectView {

		[SerializeField()] private StarMagnetVC _StarMagnetVC;

		[SerializeField(), HideInInspector()][UFToggleGroup("SpecialInit")]
		public bool _BindSpecialInit = true;

		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}

		public override Type ViewModelType {
			get {
				return typeof(MainObject_SkillStarMagnetViewModel);
			}
		}
        
        /// <summary>
        /// Gets the bound MainObject_SkillStarMagnetViewModel instance.
        /// </summary> 
		public MainObject_SkillStarMagnetViewModel MainObject_SkillStarMagnet {
			get {
				return ((MainObject_SkillStarMagnetViewModel)(ViewModelObject));
			}
		}
        
        /// <summary>
        /// Gets the associated StarMagnetVC instance.
        /// </summary>
        public virtual StarMagnetVC StarMagnetVC {
			get {
				return _StarMagnetVC ?? (_StarMagnetVC = ViewBindings.EnsureComponent<StarMagnetVC>(this.gameObject));
			}
		}
        
        /// <summary>
        /// Binds the properties from the serialized view to the view model instance.
        /// </summary>
        /// <param name="model">The view model reference whose properties will be initialized.</param>
        protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);
		}
        
        /// <summary>
        /// Binds the observables.
        /// </summary>
        public override void Bind() {
			base.Bind();
			if (this._BindSpecialInit) {
				ViewBindings.BindCommandExecuted<SpecialInitCommand>(this, this.MainObject_SkillStarMagnet.SpecialInit, this.SpecialInitExecuted);
			}
		}
        
        /// <summary>
        /// Occurs when resolving the 'SpecialInitCommand' command.
        /// </summary>
        /// <param name="command">command The resolved command to be passed.</param>
        /// <remarks>
        /// This method is invoked by the "SpecialInit" signal.
        /// </remarks>
        public virtual void SpecialInitExecuted(SpecialInitCommand command) {
		}
	}
}
