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
    public class OpenBoxItemViewBase : ViewBase {

		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  bool _IsHaveBox;
		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  bool _IsOpeningBox;
		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  int _RemainTime;
		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  int _NeedDiamond;
		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  bool _CanOpenBox;
		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  int _Index;
		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  OpenBoxState _OpenBoxItemState;
		[HideInInspector][FormerlySerializedAs("_NeedDiamondonlyWhenChanged")][SerializeField][UFGroup("NeedDiamond")]
		protected bool _NeedDiamondOnlyWhenChanged;
		[HideInInspector][FormerlySerializedAs("_RemainTimeonlyWhenChanged")][SerializeField][UFGroup("RemainTime")]
		protected bool _RemainTimeOnlyWhenChanged;
		[HideInInspector][FormerlySerializedAs("_OpenBoxItemStateonlyWhenChanged")][SerializeField][UFGroup("OpenBoxItemState")]
		protected bool _OpenBoxItemStateOnlyWhenChanged;
		// This will be populated if the view has injections.
		[UFToggleGroup("NeedDiamond")][HideInInspector]
		public bool _BindNeedDiamond = true;
		// This will be populated if the view has injections.
		[UFToggleGroup("RemainTime")][HideInInspector]
		public bool _BindRemainTime = true;
		// This will be populated if the view has injections.
		[UFToggleGroup("RefreshOpenBoxItem")][HideInInspector]
		public bool _BindRefreshOpenBoxItem = true;
		// This will be populated if the view has injections.
		[UFToggleGroup("OpenBoxItemState")][HideInInspector]
		public bool _BindOpenBoxItemState = true;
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
            get { return typeof (OpenBoxItemViewModel); }
        }

        /// <summary>
        /// If you are using the direct reference then by default the first
        /// ViewModel instance is returned.
        /// </summary>
        public  OpenBoxItemViewModel OpenBoxItem
        {
            get
            {
                return this.ViewModelObject as OpenBoxItemViewModel;
            }
        }


		/// <summary>
        /// Initializing the ViewModel is useful to set its default properties.
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeViewModel(ViewModel model)
        {
			base.InitializeViewModel(model);
			var viewModel = model as OpenBoxItemViewModel;
			viewModel.IsHaveBox = this._IsHaveBox;
			viewModel.IsOpeningBox = this._IsOpeningBox;
			viewModel.RemainTime = this._RemainTime;
			viewModel.NeedDiamond = this._NeedDiamond;
			viewModel.CanOpenBox = this._CanOpenBox;
			viewModel.Index = this._Index;
			viewModel.OpenBoxItemState = this._OpenBoxItemState;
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
			if (this._BindNeedDiamond)
			{
				this.BindProperty(this.OpenBoxItem.NeedDiamondProperty, this.NeedDiamondChanged, this._NeedDiamondOnlyWhenChanged);
			}
			if (this._BindRemainTime)
			{
				this.BindProperty(this.OpenBoxItem.RemainTimeProperty, this.RemainTimeChanged, this._RemainTimeOnlyWhenChanged);
			}
			if (this._BindRefreshOpenBoxItem)
			{
				this.BindCommandExecuted(this.OpenBoxItem.RefreshOpenBoxItem, this.RefreshOpenBoxItemExecuted);
			}
			if (this._BindOpenBoxItemState)
			{
				this.BindProperty(this.OpenBoxItem.OpenBoxItemStateProperty, this.OpenBoxItemStateChanged, this._OpenBoxItemStateOnlyWhenChanged);
			}
        }

        /// <summary>
		/// Override this method to provide view binding code for the NeedDiamondChanged property.
		/// </summary>
		/// <param type="int" name="arg1">The value of the change.</param>
		public virtual void NeedDiamondChanged(int arg1)
		{
		}

		/// <summary>
		/// Override this method to provide view binding code for the RemainTimeChanged property.
		/// </summary>
		/// <param type="int" name="arg1">The value of the change.</param>
		public virtual void RemainTimeChanged(int arg1)
		{
		}

		/// <summary>
		/// Override this method to provide view binding code for the RefreshOpenBoxItemExecuted command.
		/// </summary>
		/// <param type="RefreshOpenBoxItemCommand" name="command">The actual command instance that contains the Sender information and Argument.</param>
		public virtual void RefreshOpenBoxItemExecuted(RefreshOpenBoxItemCommand command)
		{
		}

		/// <summary>
		/// Override this method to provide view binding code for the OpenBoxItemStateChanged property.
		/// </summary>
		/// <param type="OpenBoxState" name="arg1">The value of the change.</param>
		public virtual void OpenBoxItemStateChanged(OpenBoxState arg1)
		{
		}


		public virtual void ExecuteOpenBoxFree()
		{
			Signal<OpenBoxFreeCommand> command = this.OpenBoxItem.OpenBoxFree;
			var cmd = new OpenBoxFreeCommand();
			cmd.Sender = this.OpenBoxItem;
			command.OnNext(cmd);
		}

		public virtual void ExecutePayForOpenBox()
		{
			Signal<PayForOpenBoxCommand> command = this.OpenBoxItem.PayForOpenBox;
			var cmd = new PayForOpenBoxCommand();
			cmd.Sender = this.OpenBoxItem;
			command.OnNext(cmd);
		}

		public virtual void ExecuteCollectBox()
		{
			Signal<CollectBoxCommand> command = this.OpenBoxItem.CollectBox;
			var cmd = new CollectBoxCommand();
			cmd.Sender = this.OpenBoxItem;
			command.OnNext(cmd);
		}

		public virtual void ExecuteRefreshOpenBoxItem()
		{
			Signal<RefreshOpenBoxItemCommand> command = this.OpenBoxItem.RefreshOpenBoxItem;
			var cmd = new RefreshOpenBoxItemCommand();
			cmd.Sender = this.OpenBoxItem;
			command.OnNext(cmd);
		}

		public virtual void ExecuteGetTemporaryBox()
		{
			Signal<GetTemporaryBoxCommand> command = this.OpenBoxItem.GetTemporaryBox;
			var cmd = new GetTemporaryBoxCommand();
			cmd.Sender = this.OpenBoxItem;
			command.OnNext(cmd);
		}

		public virtual void ExecuteCollectBoxAtBoxTipScreen()
		{
			Signal<CollectBoxAtBoxTipScreenCommand> command = this.OpenBoxItem.CollectBoxAtBoxTipScreen;
			var cmd = new CollectBoxAtBoxTipScreenCommand();
			cmd.Sender = this.OpenBoxItem;
			command.OnNext(cmd);
		}

		public virtual void ExecuteTipScreenPayForOpenBox()
		{
			Signal<TipScreenPayForOpenBoxCommand> command = this.OpenBoxItem.TipScreenPayForOpenBox;
			var cmd = new TipScreenPayForOpenBoxCommand();
			cmd.Sender = this.OpenBoxItem;
			command.OnNext(cmd);
		}

		public virtual void ExecuteOpenBoxFree(OpenBoxFreeCommand command)
		{
			command.Sender = this.OpenBoxItem;
			this.OpenBoxItem.OpenBoxFree.OnNext(command);
		}

		public virtual void ExecutePayForOpenBox(PayForOpenBoxCommand command)
		{
			command.Sender = this.OpenBoxItem;
			this.OpenBoxItem.PayForOpenBox.OnNext(command);
		}

		public virtual void ExecuteCollectBox(CollectBoxCommand command)
		{
			command.Sender = this.OpenBoxItem;
			this.OpenBoxItem.CollectBox.OnNext(command);
		}

		public virtual void ExecuteRefreshOpenBoxItem(RefreshOpenBoxItemCommand command)
		{
			command.Sender = this.OpenBoxItem;
			this.OpenBoxItem.RefreshOpenBoxItem.OnNext(command);
		}

		public virtual void ExecuteGetTemporaryBox(GetTemporaryBoxCommand command)
		{
			command.Sender = this.OpenBoxItem;
			this.OpenBoxItem.GetTemporaryBox.OnNext(command);
		}

		public virtual void ExecuteCollectBoxAtBoxTipScreen(CollectBoxAtBoxTipScreenCommand command)
		{
			command.Sender = this.OpenBoxItem;
			this.OpenBoxItem.CollectBoxAtBoxTipScreen.OnNext(command);
		}

		public virtual void ExecuteTipScreenPayForOpenBox(TipScreenPayForOpenBoxCommand command)
		{
			command.Sender = this.OpenBoxItem;
			this.OpenBoxItem.TipScreenPayForOpenBox.OnNext(command);
		}

    }
}
