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
    public class BoxTipScreenViewBase : MenuCommonScreenView {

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
            get { return typeof (BoxTipScreenViewModel); }
        }

        /// <summary>
        /// If you are using the direct reference then by default the first
        /// ViewModel instance is returned.
        /// </summary>
        public  BoxTipScreenViewModel BoxTipScreen
        {
            get
            {
                return this.ViewModelObject as BoxTipScreenViewModel;
            }
        }


		/// <summary>
        /// Initializing the ViewModel is useful to set its default properties.
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeViewModel(ViewModel model)
        {
			base.InitializeViewModel(model);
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
        }


		public virtual void ExecuteGetStoreBox()
		{
			Signal<GetStoreBoxCommand> command = this.BoxTipScreen.GetStoreBox;
			var cmd = new GetStoreBoxCommand();
			cmd.Sender = this.BoxTipScreen;
			command.OnNext(cmd);
		}

		public virtual void ExecuteGiveUpBox()
		{
			Signal<GiveUpBoxCommand> command = this.BoxTipScreen.GiveUpBox;
			var cmd = new GiveUpBoxCommand();
			cmd.Sender = this.BoxTipScreen;
			command.OnNext(cmd);
		}

		public virtual void ExecuteGetStoreBox(GetStoreBoxCommand command)
		{
			command.Sender = this.BoxTipScreen;
			this.BoxTipScreen.GetStoreBox.OnNext(command);
		}

		public virtual void ExecuteGiveUpBox(GiveUpBoxCommand command)
		{
			command.Sender = this.BoxTipScreen;
			this.BoxTipScreen.GiveUpBox.OnNext(command);
		}

    }
}
