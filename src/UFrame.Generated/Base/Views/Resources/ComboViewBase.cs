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
	public class ComboViewBase : ViewBase {

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public int _Level;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public float _LastSecond;

		[SerializeField(), FormerlySerializedAs("_LevelonlyWhenChanged"), HideInInspector(), UFGroup("Level")] protected bool _LevelOnlyWhenChanged;

		[SerializeField(), HideInInspector()][UFToggleGroup("Level")]
		public bool _BindLevel = true;

		[SerializeField(), HideInInspector()][UFToggleGroup("ComboIn")]
		public bool _BindComboIn = true;

		[SerializeField(), HideInInspector()][UFToggleGroup("ComboOut")]
		public bool _BindComboOut = true;

		[SerializeField(), HideInInspector()][UFToggleGroup("ComboOutQuick")]
		public bool _BindComboOutQuick = true;

		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}

		public override Type ViewModelType {
			get {
				return typeof(ComboViewModel);
			}
		}
        
        /// <summary>
        /// Gets the bound ComboViewModel instance.
        /// </summary> 
		public ComboViewModel Combo {
			get {
				return ((ComboViewModel)(ViewModelObject));
			}
		}
        
        /// <summary>
        /// Binds the properties from the serialized view to the view model instance.
        /// </summary>
        /// <param name="model">The view model reference whose properties will be initialized.</param>
        protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);

			var ComboViewModel = ((ComboViewModel)(model));
			ComboViewModel.Level = this._Level;
			ComboViewModel.LastSecond = this._LastSecond;
		}
        
        /// <summary>
        /// Binds the observables.
        /// </summary>
        public override void Bind() {
			base.Bind();
			if (this._BindLevel) {
				ViewBindings.BindProperty<System.Int32>(this, this.Combo.LevelProperty, this.LevelChanged, _LevelOnlyWhenChanged);
			}
			if (this._BindComboIn) {
				ViewBindings.BindCommandExecuted<ComboInCommand>(this, this.Combo.ComboIn, this.ComboInExecuted);
			}
			if (this._BindComboOut) {
				ViewBindings.BindCommandExecuted<ComboOutCommand>(this, this.Combo.ComboOut, this.ComboOutExecuted);
			}
			if (this._BindComboOutQuick) {
				ViewBindings.BindCommandExecuted<ComboOutQuickCommand>(this, this.Combo.ComboOutQuick, this.ComboOutQuickExecuted);
			}
		}
        
        /// <summary>
        /// Occurs when resolving the 'Level' property.
        /// </summary>
        /// <remarks>
        /// This method is raised when Level property is changed.
        /// </remarks>
        public virtual void LevelChanged(System.Int32 arg1) {
		}
        
        /// <summary>
        /// Occurs when resolving the 'ComboInCommand' command.
        /// </summary>
        /// <param name="command">command The resolved command to be passed.</param>
        /// <remarks>
        /// This method is invoked by the "ComboIn" signal.
        /// </remarks>
        public virtual void ComboInExecuted(ComboInCommand command) {
		}
        
        /// <summary>
        /// Occurs when resolving the 'ComboOutCommand' command.
        /// </summary>
        /// <param name="command">command The resolved command to be passed.</param>
        /// <remarks>
        /// This method is invoked by the "ComboOut" signal.
        /// </remarks>
        public virtual void ComboOutExecuted(ComboOutCommand command) {
		}
        
        /// <summary>
        /// Occurs when resolving the 'ComboOutQuickCommand' command.
        /// </summary>
        /// <param name="command">command The resolved command to be passed.</param>
        /// <remarks>
        /// This method is invoked by the "ComboOutQuick" signal.
        /// </remarks>
        public virtual void ComboOutQuickExecuted(ComboOutQuickCommand command) {
		}
        
        /// <summary>
        /// Raises the 'ComboIn' signal.
        /// </summary>
        /// <remarks>
        /// Use this method to raise this signal manually.
        /// </remarks>
        public virtual void ExecuteComboIn()
        {
            Combo.ComboIn.OnNext(new ComboInCommand { Sender = Combo });
        }
        
        /// <summary>
        /// Raises the 'ComboOut' signal.
        /// </summary>
        /// <remarks>
        /// Use this method to raise this signal manually.
        /// </remarks>
        public virtual void ExecuteComboOut()
        {
            Combo.ComboOut.OnNext(new ComboOutCommand { Sender = Combo });
        }
        
        /// <summary>
        /// Raises the 'ComboOutQuick' signal.
        /// </summary>
        /// <remarks>
        /// Use this method to raise this signal manually.
        /// </remarks>
        public virtual void ExecuteComboOutQuick()
        {
            Combo.ComboOutQuick.OnNext(new ComboOutQuickCommand { Sender = Combo });
        }
        
        /// <summary>
        /// Invokes the "ComboIn" signal.
        /// </summary>
        /// <remarks>
        /// Use this method to invoke this signal manually.
        /// </remarks>
        public virtual void ExecuteComboIn(ComboInCommand command)
        {
            command.Sender = Combo;
            Combo.ComboIn.OnNext(command);
        }
        
        /// <summary>
        /// Invokes the "ComboOut" signal.
        /// </summary>
        /// <remarks>
        /// Use this method to invoke this signal manually.
        /// </remarks>
        public virtual void ExecuteComboOut(ComboOutCommand command)
        {
            command.Sender = Combo;
            Combo.ComboOut.OnNext(command);
        }
        
        /// <summary>
        /// Invokes the "ComboOutQuick" signal.
        /// </summary>
        /// <remarks>
        /// Use this method to invoke this signal manually.
        /// </remarks>
        public virtual void ExecuteComboOutQuick(ComboOutQuickCommand command)
        {
            command.Sender = Combo;
            Combo.ComboOutQuick.OnNext(command);
        }
    }
}
