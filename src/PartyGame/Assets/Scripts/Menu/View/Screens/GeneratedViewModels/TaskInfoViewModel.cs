/*
 * Base controller for task info entries. Unlike the screen controllers above, it derives directly
 * from uFrame.MVVM.Controller and also receives the MenuRoot view model by injection. Initialize
 * casts each view model, binds five commands to handlers (anchoring a task, refreshing
 * description, value text and completion, and initialising the entry) and stores it in the manager
 * injected under "TaskInfo", which DisposingViewModel empties again. Each handler casts the
 * command's Sender and calls an empty overridable method, so all task behaviour sits in a
 * subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine.EventSystems;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
namespace RenleDor.AEX
{
    public class TaskInfoControllerBase : uFrame.MVVM.Controller
    {
        
        private IViewModelManager _TaskInfoViewModelManager;
        
        private MenuRootViewModel _MenuRoot;
        
        [Inject("TaskInfo")]
        public IViewModelManager TaskInfoViewModelManager
        {
            get
            {
                return _TaskInfoViewModelManager;
            }
            set
            {
                _TaskInfoViewModelManager = value;
            }
        }
        
        /// <summary>
        /// The menu root is injected under the name "MenuRoot"; nothing else in this base class
        /// uses it.
        /// </summary>
        [Inject("MenuRoot")]
        public MenuRootViewModel MenuRoot
        {
            get
            {
                return _MenuRoot;
            }
            set
            {
                _MenuRoot = value;
            }
        }
        
        public System.Collections.Generic.IEnumerable<TaskInfoViewModel> TaskInfoViewModels
        {
            get
            {
                // Filters the manager's contents to TaskInfoViewModel on each enumeration.
                return System.Linq.Enumerable.OfType<TaskInfoViewModel>(TaskInfoViewModelManager);
            }
        }

        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // A direct cast, so a view model of another type throws InvalidCastException.
            this.InitializeTaskInfo(((TaskInfoViewModel)(viewModel)));

        }
        
        public virtual TaskInfoViewModel CreateTaskInfo()
        {
            // Each task entry created here gets a new GUID string as its identifier.
            return ((TaskInfoViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            // The empty view model shares this controller's EventAggregator.
            return new TaskInfoViewModel(this.EventAggregator);
        }
        
        public virtual void InitializeTaskInfo(TaskInfoViewModel viewModel)
        {
            // All five commands are bound before the view model joins the manager, so every stored
            // entry has working handlers.
            viewModel.StartAnchorTaskCmd.Action = this.StartAnchorTaskCmdHandler;
            viewModel.RefreshDecribeCmd.Action = this.RefreshDecribeCmdHandler;
            viewModel.RefreshValueTextCmd.Action = this.RefreshValueTextCmdHandler;
            viewModel.RefreshIsComplete.Action = this.RefreshIsCompleteHandler;
            viewModel.InitTaskInfoCmd.Action = this.InitTaskInfoCmdHandler;
            this.TaskInfoViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removing disposed entries keeps TaskInfoViewModels to live ones.
            TaskInfoViewModelManager.Remove(viewModel);
        }
        
        public virtual void StartAnchorTaskCmd(TaskInfoViewModel viewModel)
        {
        }
        
        public virtual void RefreshDecribeCmd(TaskInfoViewModel viewModel)
        {
        }
        
        public virtual void RefreshValueTextCmd(TaskInfoViewModel viewModel)
        {
        }
        
        public virtual void RefreshIsComplete(TaskInfoViewModel viewModel)
        {
        }
        
        public virtual void InitTaskInfoCmd(TaskInfoViewModel viewModel)
        {
        }
        
        public virtual void StartAnchorTaskCmdHandler(StartAnchorTaskCmdCommand command)
        {
            // If Sender is not a TaskInfoViewModel, the override receives null.
            this.StartAnchorTaskCmd(command.Sender as TaskInfoViewModel);
        }
        
        public virtual void RefreshDecribeCmdHandler(RefreshDecribeCmdCommand command)
        {
            // Same as-cast pattern: a mismatched Sender reaches RefreshDecribeCmd as null.
            this.RefreshDecribeCmd(command.Sender as TaskInfoViewModel);
        }
        
        public virtual void RefreshValueTextCmdHandler(RefreshValueTextCmdCommand command)
        {
            // Forwards to RefreshValueTextCmd, with null when Sender has another type.
            this.RefreshValueTextCmd(command.Sender as TaskInfoViewModel);
        }
        
        public virtual void RefreshIsCompleteHandler(RefreshIsCompleteCommand command)
        {
            // Forwards to RefreshIsComplete, with null for a mismatched Sender.
            this.RefreshIsComplete(command.Sender as TaskInfoViewModel);
        }
        
        public virtual void InitTaskInfoCmdHandler(InitTaskInfoCmdCommand command)
        {
            // Forwards to InitTaskInfoCmd, which does nothing unless a subclass overrides it.
            this.InitTaskInfoCmd(command.Sender as TaskInfoViewModel);
        }
    }
}
