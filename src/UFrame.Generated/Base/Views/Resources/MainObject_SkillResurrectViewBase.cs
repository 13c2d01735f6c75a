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
	public class MainObject_SkillResurrectViewBase : MainObjectView {

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public int _ExtraLifes;

		[SerializeField(), HideInInspector()][UFToggleGroup("SpecialInit")]
		public bool _BindSpecialInit = true;

		[SerializeField(), HideInInspector()][UFToggleGroup("PreformResurrect")]
		public bool _BindPreformResurrect = true;

		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}

		public override Type ViewModelType {
			get {
				return typeof(MainObject_SkillResurrectViewModel);
			}
		}
        
        /// <summary>
        /// Gets the bound MainObject_SkillResurrectViewModel instance.
        /// </summary> 
		public MainObject_SkillResurrectViewModel MainObject_SkillResurrect {
			get {
				return ((MainObject_SkillResurrectViewModel)(ViewModelObject));
			}
		}
        
        /// <summary>
        /// Binds the properties from the serialized view to the view model instance.
        /// </summary>
        /// <param name="model">The view model reference whose properties will be initialized.</param>
        protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);

			var MainObject_SkillResurrectViewModel = ((MainObject_SkillResurrectViewModel)(model));
			MainObject_SkillResurrectViewModel.ExtraLifes = this._ExtraLifes;
		}
        
        /// <summary>
        /// Binds the observables.
        /// </summary>
        public override void Bind() {
			base.Bind();
			if (this._BindSpecialInit) {
				ViewBindings.BindCommandExecuted<SpecialInitCommand>(this, this.MainObject_SkillResurrect.SpecialInit, this.SpecialInitExecuted);
			}
			if (this._BindPreformResurrect) {
				ViewBindings.BindCommandExecuted<PreformResurrectCommand>(this, this.MainObject_SkillResurrect.PreformResurrect, this.PreformResurrectExecuted);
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
        
        /// <summary>
        /// Occurs when resolving the 'PreformResurrectCommand' command.
        /// </summary>
        /// <param name="command">command The resolved command to be passed.</param>
        /// <remarks>
        /// This method is invoked by the "PreformResurrect" signal.
        /// </remarks>
        public virtual void PreformResurrectExecuted(PreformResurrectCommand command) {
		}
        
        /// <summary>
        /// Raises the 'PreformResurrect' signal.
        /// </summary>
        /// <remarks>
        /// Use this method to raise this signal manually.
        /// </remarks>
        public virtual void ExecutePreformResurrect()
        {
            MainObject_SkillResurrect.PreformResurrect.OnNext(new PreformResurrectCommand { Sender = MainObject_SkillResurrect });
        }
        
        /// <summary>
        /// Invokes the "PreformResurrect" signal.
        /// </summary>
        /// <remarks>
        /// Use this method to invoke this signal manually.
        /// </remarks>
        public virtual void ExecutePreformResurrect(PreformResurrectCommand command)
        {
            command.Sender = MainObject_SkillResurrect;
            MainObject_SkillResurrect.PreformResurrect.OnNext(command);
        }
    }
}
