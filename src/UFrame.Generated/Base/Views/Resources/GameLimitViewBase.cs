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
	public class GameLimitViewBase : ViewBase {

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public bool _CanNotDrawLine;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public bool _CanNotCreateObject;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public bool _CanNotCreateCircleObject;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public bool _CanNotCreateRectObject;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public bool _CanNotCutLine;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public bool _CanNotCutObject;

		[SerializeField(), HideInInspector(), UFGroup("View Model Properties")] public bool _CanNotRemove;

		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}

		public override Type ViewModelType {
			get {
				return typeof(GameLimitViewModel);
			}
		}
        
        /// <summary>
        /// Gets the bound GameLimitViewModel instance.
        /// </summary> 
		public GameLimitViewModel GameLimit {
			get {
				return ((GameLimitViewModel)(ViewModelObject));
			}
		}
        
        /// <summary>
        /// Binds the properties from the serialized view to the view model instance.
        /// </summary>
        /// <param name="model">The view model reference whose properties will be initialized.</param>
        protected override void InitializeViewModel(ViewModel model) {
			base.InitializeViewModel(model);

			var GameLimitViewModel = ((GameLimitViewModel)(model));
			GameLimitViewModel.CanNotDrawLine = this._CanNotDrawLine;
			GameLimitViewModel.CanNotCreateObject = this._CanNotCreateObject;
			GameLimitViewModel.CanNotCreateCircleObject = this._CanNotCreateCircleObject;
			GameLimitViewModel.CanNotCreateRectObject = this._CanNotCreateRectObject;
			GameLimitViewModel.CanNotCutLine = this._CanNotCutLine;
			GameLimitViewModel.CanNotCutObject = this._CanNotCutObject;
			GameLimitViewModel.CanNotRemove = this._CanNotRemove;
		}
        
        /// <summary>
        /// Binds the observables.
        /// </summary>
        public override void Bind() {
			base.Bind();
		
		}
        
        /// <summary>
        /// Raises the 'LoadFromTiiSetting' signal.
        /// </summary>
        /// <remarks>
        /// Use this method to raise this signal manually.
        /// </remarks>
        public virtual void ExecuteLoadFromTiiSetting()
        {
            GameLimit.LoadFromTiiSetting.OnNext(new LoadFromTiiSettingCommand { Sender = GameLimit });
        }
        
        /// <summary>
        /// Invokes the "LoadFromTiiSetting" signal.
        /// </summary>
        /// <remarks>
        /// Use this method to invoke this signal manually.
        /// </remarks>
        public virtual void ExecuteLoadFromTiiSetting(LoadFromTiiSettingCommand command)
        {
            command.Sender = GameLimit;
            GameLimit.LoadFromTiiSetting.OnNext(command);
        }
    }
}
