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
	public class ConvyingBeltGizmoViewBase : GizmoView {

		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}

		public override Type ViewModelType {
			get {
				return typeof(ConveyingBeltGizmoViewModel);
			}
		}
        
        /// <summary>
        /// Gets the bound ConveyingBeltGizmoViewModel instance.
        /// </summary> 
		public ConveyingBeltGizmoViewModel ConveyingBeltGizmo {
			get {
				return ((ConveyingBeltGizmoViewModel)(ViewModelObject));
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
		
		}
	}
}
