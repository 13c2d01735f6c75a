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
	public class MainObject_SkillHalfGravityViewBase : MainObjectView {

		[SerializeField(), HideInInspector()][UFToggleGroup("PerformSkill")]
		public bool _BindPerformSkill = true;

		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}

		public override Type ViewModelType {
			get {
				return typeof(MainObject_SkillHalfGravityViewModel);
			}
		}
        
        /// <summary>
        /// Gets the bound MainObject_SkillHalfGravityViewModel instance.
        /// </summary> 
		public MainObject_SkillHalfGravityViewModel MainObject_SkillHalfGravity {
			get {
				return ((MainObject_SkillHalfGravityViewModel)(ViewModelObject));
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
			if (this._BindPerformSkill) {
				ViewBindings.BindCommandExecuted<PerformSkillCommand>(this, this.MainObject_SkillHalfGravity.PerformSkill, this.PerformSkillExecuted);
			}
		}
        
        /// <summary>
        /// Occurs when resolving the 'PerformSkillCommand' command.
        /// </summary>
        /// <param name="command">command The resolved command to be passed.</param>
        /// <remarks>
        /// This method is invoked by the "PerformSkill" signal.
        /// </remarks>
        public virtual void PerformSkillExecuted(PerformSkillCommand command) {
		}
	}
}
