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
    public class TaskInfoViewBase : ViewBase {

		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  string _DescribeTextShow;
		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  string _ValueTextShow;
		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  bool _IsAnchorTask;
		// This will be populated if the view is using a injector.
		[HideInInspector][SerializeField][UFGroup("View Model Properties")]
		public  bool _IsComplete;
		[HideInInspector][FormerlySerializedAs("_IsAnchorTaskonlyWhenChanged")][SerializeField][UFGroup("IsAnchorTask")]
		protected bool _IsAnchorTaskOnlyWhenChanged;
		[HideInInspector][FormerlySerializedAs("_IsCompleteonlyWhenChanged")][SerializeField][UFGroup("IsComplete")]
		protected bool _IsCompleteOnlyWhenChanged;
		// This will be populated if the view has injections.
		[UFToggleGroup("IsAnchorTask")][HideInInspector]
		public bool _BindIsAnchorTask = true;
		// This will be populated if the view has injections.
		[UFToggleGroup("IsComplete")][HideInInspector]
		public bool _BindIsComplete = true;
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
            get { return typeof (TaskInfoViewModel); }
        }

        /// <summary>
        /// If you are using the direct reference then by default the first
        /// ViewModel instance is returned.
        /// </summary>
        public  TaskInfoViewModel TaskInfo
        {
            get
            {
                return this.ViewModelObject as TaskInfoViewModel;
            }
        }


		/// <summary>
        /// Initializing the ViewModel is useful to set its default properties.
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeViewModel(ViewModel model)
        {
			base.InitializeViewModel(model);
			var viewModel = model as TaskInfoViewModel;
			viewModel.DescribeTextShow = this._DescribeTextShow;
			viewModel.ValueTextShow = this._ValueTextShow;
			viewModel.IsAnchorTask = this._IsAnchorTask;
			viewModel.IsComplete = this._IsComplete;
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
			if (this._BindIsAnchorTask)
			{
				this.BindProperty(this.TaskInfo.IsAnchorTaskProperty, this.IsAnchorTaskChanged, this._IsAnchorTaskOnlyWhenChanged);
			}
			if (this._BindIsComplete)
			{
				this.BindProperty(this.TaskInfo.IsCompleteProperty, this.IsCompleteChanged, this._IsCompleteOnlyWhenChanged);
			}
        }

        /// <summary>
		/// Override this method to provide view binding code for the IsAnchorTaskChanged property.
		/// </summary>
		/// <param type="bool" name="arg1">The value of the change.</param>
		public virtual void IsAnchorTaskChanged(bool arg1)
		{
		}

		/// <summary>
		/// Override this method to provide view binding code for the IsCompleteChanged property.
		/// </summary>
		/// <param type="bool" name="arg1">The value of the change.</param>
		public virtual void IsCompleteChanged(bool arg1)
		{
		}


		public virtual void ExecuteStartAnchorTaskCmd()
		{
			Signal<StartAnchorTaskCmdCommand> command = this.TaskInfo.StartAnchorTaskCmd;
			var cmd = new StartAnchorTaskCmdCommand();
			cmd.Sender = this.TaskInfo;
			command.OnNext(cmd);
		}

		public virtual void ExecuteRefreshDecribeCmd()
		{
			Signal<RefreshDecribeCmdCommand> command = this.TaskInfo.RefreshDecribeCmd;
			var cmd = new RefreshDecribeCmdCommand();
			cmd.Sender = this.TaskInfo;
			command.OnNext(cmd);
		}

		public virtual void ExecuteRefreshValueTextCmd()
		{
			Signal<RefreshValueTextCmdCommand> command = this.TaskInfo.RefreshValueTextCmd;
			var cmd = new RefreshValueTextCmdCommand();
			cmd.Sender = this.TaskInfo;
			command.OnNext(cmd);
		}

		public virtual void ExecuteRefreshIsComplete()
		{
			Signal<RefreshIsCompleteCommand> command = this.TaskInfo.RefreshIsComplete;
			var cmd = new RefreshIsCompleteCommand();
			cmd.Sender = this.TaskInfo;
			command.OnNext(cmd);
		}

		public virtual void ExecuteInitTaskInfoCmd()
		{
			Signal<InitTaskInfoCmdCommand> command = this.TaskInfo.InitTaskInfoCmd;
			var cmd = new InitTaskInfoCmdCommand();
			cmd.Sender = this.TaskInfo;
			command.OnNext(cmd);
		}

		public virtual void ExecuteStartAnchorTaskCmd(StartAnchorTaskCmdCommand command)
		{
			command.Sender = this.TaskInfo;
			this.TaskInfo.StartAnchorTaskCmd.OnNext(command);
		}

		public virtual void ExecuteRefreshDecribeCmd(RefreshDecribeCmdCommand command)
		{
			command.Sender = this.TaskInfo;
			this.TaskInfo.RefreshDecribeCmd.OnNext(command);
		}

		public virtual void ExecuteRefreshValueTextCmd(RefreshValueTextCmdCommand command)
		{
			command.Sender = this.TaskInfo;
			this.TaskInfo.RefreshValueTextCmd.OnNext(command);
		}

		public virtual void ExecuteRefreshIsComplete(RefreshIsCompleteCommand command)
		{
			command.Sender = this.TaskInfo;
			this.TaskInfo.RefreshIsComplete.OnNext(command);
		}

		public virtual void ExecuteInitTaskInfoCmd(InitTaskInfoCmdCommand command)
		{
			command.Sender = this.TaskInfo;
			this.TaskInfo.InitTaskInfoCmd.OnNext(command);
		}

    }
}
