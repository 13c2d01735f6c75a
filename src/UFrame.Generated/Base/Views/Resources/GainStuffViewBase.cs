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
	public class GainStuffViewBase : ViewBase {

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public int _GainCoins;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public int _GainPropAPower;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public int _GainPropBPower;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public int _GainPropCPower;

		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}

		public override Type ViewModelType {
			get {
				return typeof(GainStuffViewModel);
			}
		}
        
        /// <summary>
        /// Gets the bound GainStuffViewModel instance.
        /// </summary> 
		public GainStuffViewModel GainStuff {
			get {
				return ((GainStuffViewModel)(ViewModelObject));
			}
		}
        
        /// <summary>
        /// Binds the properties from the serialized view to the view model instance.
        /// </summary>
        /// <param name="model">The view model reference whose properties will be initialized.</param>
        protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);

			var GainStuffViewModel = ((GainStuffViewModel)(model));
			GainStuffViewModel.GainCoins = this._GainCoins;
			GainStuffViewModel.GainPropAPower = this._GainPropAPower;
			GainStuffViewModel.GainPropBPower = this._GainPropBPower;
			GainStuffViewModel.GainPropCPower = this._GainPropCPower;
		}
        
        /// <summary>
        /// Binds the observables.
        /// </summary>
        public override void Bind() {
			base.Bind();
		
		}
	}
}
