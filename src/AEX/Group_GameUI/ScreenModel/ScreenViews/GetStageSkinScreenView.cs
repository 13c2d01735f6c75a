using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Kernel;
namespace RenleDor.AEX {
	/// <summary>
	/// <para>
	/// I am the base class for my associated ViewModel(s) class.
	/// The reason for this is to add my exposed command and
	/// APIs which are always written by parser.
	/// </para>
	/// <para>
	/// That means all changes will always be regenerated 
	/// when the associated ViewModel is compiled. 
	/// </para>
	/// <para>
	/// Do not make any changes, instead inherit from me.
	/// I am lonely here.
	/// </para>
	/// </summary>
    public class GetStageSkinScreenViewBase : MenuCommonScreenView {

		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  string _GetSkinId;
		[HideInInspector][FormerlySerializedAs("_GetSkinIdonlyWhenChanged")][SerializeField][UFGroup("GetSkinId")]
		protected bool _GetSkinIdOnlyWhenChanged;
		// This will be populated if the view has injections.
		[UFToggleGroup("GetSkinId")][HideInInspector]
		public bool _BindGetSkinId = true;
		// This will be populated if the view has injections.
		[UFToggleGroup("ShowGetStageSkinScreenEffect")][HideInInspector]
		public bool _BindShowGetStageSkinScreenEffect = true;
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }

        /// <summary>
        /// The type for the ScreenModel that the view class is to use.
        /// With uFrame there is no limitation of ViewModels per View.
        /// This means that you can use Injection to use this view many times.
        /// You can also just bind any ViewModel from the ScreenModel to the same view.
		/// So basically a View in uFrame is extemely flexible, and you can completely re-use 
		/// functionality when required.
        /// </summary>
        public override Type ViewModelType
        {
            get { return typeof (GetStageSkinScreenViewModel); }
        }

        /// <summary>
        /// If you are using the direct reference then by default the first
        /// ViewModel instance is returned.
        /// </summary>
        public  GetStageSkinScreenViewModel GetStageSkinScreen
        {
            get
            {
                return this.ViewModelObject as GetStageSkinScreenViewModel;
            }
        }


		/// <summary>
        /// Initializing the ViewModel is useful to set its default properties.
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeViewModel(ViewModel model)
        {
			base.InitializeViewModel(model);
			var viewModel = model as GetStageSkinScreenViewModel;
			viewModel.GetSkinId = this._GetSkinId;
        }
        /// <summary>
        /// Bind is to associate event handlers and other runtime binding for the View.
        /// NOTE: The properties are set on the ViewModel prior to the Views binding for the 'initial pass'.
        /// That means that if your binding in the View to a property that has changed you should make
        /// sure does not happen before this Bind is called. For example if you are using an injection and 
        /// expecting to use the ViewModel passed to the View you are creating, and you need to initialize that 
        /// created view with some data from the ViewModel, you should do it in a base.BaseView() override
        /// in the InitializeViewModel().
        /// </summary>
        public override void Bind()
        {
			base.Bind();
			if (this._BindGetSkinId)
			{
				this.BindProperty(this.GetStageSkinScreen.GetSkinIdProperty, this.GetSkinIdChanged, this._GetSkinIdOnlyWhenChanged);
			}
			if (this._BindShowGetStageSkinScreenEffect)
			{
				this.BindCommandExecuted(this.GetStageSkinScreen.ShowGetStageSkinScreenEffect, this.ShowGetStageSkinScreenEffectExecuted);
			}
        }

        /// <summary>
		/// Override this method to provide view binding code for the GetSkinIdChanged property.
		/// </summary>
		/// <param type="string" name="arg1">The value of the change.</param>
		public virtual void GetSkinIdChanged(string arg1)
		{
		}

		/// <summary>
		/// Override this method to provide view binding code for the ShowGetStageSkinScreenEffectExecuted command.
		/// </summary>
		/// <param type="ShowGetStageSkinScreenEffectCommand" name="command">The actual command instance that contains the Sender information and Argument.</param>
		public virtual void ShowGetStageSkinScreenEffectExecuted(ShowGetStageSkinScreenEffectCommand command)
		{
		}


		public virtual void ExecuteUseSkinCmd()
		{
			Signal<UseSkinCmdCommand> command = this.GetStageSkinScreen.UseSkinCmd;
			var cmd = new UseSkinCmdCommand();
			cmd.Sender = this.GetStageSkinScreen;
			command.OnNext(cmd);
		}

		public virtual void ExecuteShowGetStageSkinScreenEffect()
		{
			Signal<ShowGetStageSkinScreenEffectCommand> command = this.GetStageSkinScreen.ShowGetStageSkinScreenEffect;
			var cmd = new ShowGetStageSkinScreenEffectCommand();
			cmd.Sender = this.GetStageSkinScreen;
			command.OnNext(cmd);
		}

		public virtual void ExecuteUseSkinCmd(UseSkinCmdCommand command)
		{
			command.Sender = this.GetStageSkinScreen;
			this.GetStageSkinScreen.UseSkinCmd.OnNext(command);
		}

		public virtual void ExecuteShowGetStageSkinScreenEffect(ShowGetStageSkinScreenEffectCommand command)
		{
			command.Sender = this.GetStageSkinScreen;
			this.GetStageSkinScreen.ShowGetStageSkinScreenEffect.OnNext(command);
		}

    }
}
