/*
 * Controller base for the path-object root view model. It registers each initialized
 * PathObjectRootViewModel in an injected manager and routes the model's single
 * POR_CreatePathObject signal to an overridable method. Initialize casts the model and calls
 * InitializePathObjectRoot, which sets the signal's Action and adds the model to the manager;
 * DisposingViewModel removes it. The handler forwards command.Sender to POR_CreatePathObject,
 * whose base body is empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using uFrame.IOC;
using System;
using System.Collections.Generic;



namespace RenleDor.AEX {
    public class POR_CreatePathObjectCommand : uFrame.MVVM.ViewModelCommand {
    }

    /// <summary>
    /// This class is for reference only. It is an automatic generated code from
    /// uFrame 2.8.2.0. Use this class with extreme caution.
    /// </summary>
    public class PathObjectRootControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.IViewModelManager _PathObjectRootViewModelManager;
        /// <summary>
        /// Injected under the name "PathObjectRoot". It must be set before any initialization or
        /// disposal, since both call into it.
        /// </summary>
        [uFrame.IOC.InjectAttribute("PathObjectRoot")]
        public uFrame.MVVM.IViewModelManager PathObjectRootViewModelManager
        {
            get
            {
                return _PathObjectRootViewModelManager;
            }
            set
            {
                _PathObjectRootViewModelManager = value;
            }
        }
        /// <summary>
        /// Filtered lazily, so each enumeration shows the manager's current contents.
        /// </summary>
        public System.Collections.Generic.IEnumerable<PathObjectRootViewModel> PathObjectRootViewModels
        {
            get
            {
                return this.PathObjectRootViewModelManager.OfType<PathObjectRootViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        /// <summary>
        /// Throws InvalidCastException for a view model that is not a PathObjectRootViewModel.
        /// </summary>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializePathObjectRoot(((PathObjectRootViewModel)(viewModel)));
        }
        /// <summary>
        /// A new GUID string identifies each created model.
        /// </summary>
        public virtual PathObjectRootViewModel CreatePathObjectRoot()
        {
            return ((PathObjectRootViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new PathObjectRootViewModel(EventAggregator);
        }
        public virtual void InitializePathObjectRoot(PathObjectRootViewModel viewModel)
        {
            // The Action has to be assigned before anything fires the signal, or the command
            // reaches no handler here.
            viewModel.POR_CreatePathObject.Action = POR_CreatePathObjectHandler;
            this.PathObjectRootViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.PathObjectRootViewModelManager.Remove(viewModel);
        }
        public virtual void POR_CreatePathObject(PathObjectRootViewModel viewModel)
        {
        }
        /// <summary>
        /// A sender that is not a PathObjectRootViewModel arrives as null.
        /// </summary>
        public virtual void POR_CreatePathObjectHandler(POR_CreatePathObjectCommand command)
        {
            this.POR_CreatePathObject(command.Sender as PathObjectRootViewModel);
        }
    }
}
