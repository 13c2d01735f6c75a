using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Serialization;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;


namespace RenleDor.AEX {
    /// <summary>
    /// This class is for reference only. It is an automatic generated code from
    /// uFrame 2.8.2.0. Use this class with extreme caution.
    /// </summary>
    public class PathObjectRootViewBase : uFrame.MVVM.ViewBase {
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old lowercase field name when scenes
        /// and prefabs load.
        /// </summary>
        [FormerlySerializedAs("_PathObjectContaienrparent")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("PathObjectContaienr")]
        protected UnityEngine.Transform _PathObjectContaienrParent;
        /// <summary>
        /// This is passed straight to BindToViewCollection as its view-first flag.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [FormerlySerializedAs("_PathObjectContaienrviewFirst")]
        [UFGroup("PathObjectContaienr")]
        [UnityEngine.SerializeField()]
        protected bool _PathObjectContaienrViewFirst;
        /// <summary>
        /// When false, Bind skips the collection binding. The Create, Added and Removed hooks then
        /// get no calls from it.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("PathObjectContaienr")]
        public bool _BindPathObjectContaienr = true;
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(PathObjectRootViewModel);
            }
        }
        public PathObjectRootViewModel PathObjectRoot
        {
            get
            {
                // The cast throws if the bound view model is of another type. It returns null
                // while no view model is bound.
                return ((PathObjectRootViewModel)(this.ViewModelObject));
            }
        }
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        public override void Bind()
        {
            base.Bind();
            if (_BindPathObjectContaienr)
            {
                // Every path object view model in the collection gets a view from
                // PathObjectContaienrCreateView. That view is parented under
                // _PathObjectContaienrParent and reported to the Added and Removed hooks.
                this.BindToViewCollection<PathObjectViewModel>(this.PathObjectRoot.PathObjectContaienr, PathObjectContaienrCreateView, PathObjectContaienrAdded, PathObjectContaienrRemoved, this._PathObjectContaienrParent, _PathObjectContaienrViewFirst);
            }
        }
        /// <param name="viewModel">
        /// viewModel represents the current item in the collection from ViewModel.PathObjectContaienr.
        /// </param>
        public virtual uFrame.MVVM.ViewBase PathObjectContaienrCreateView(uFrame.MVVM.ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        /// <param name="view">
        /// The instance of the view that was just created and added to the scene.
        /// </param>
        public virtual void PathObjectContaienrAdded(uFrame.MVVM.ViewBase view)
        {
        }
        /// <param name="view">
        /// Provides a reference to the view that was removed from the scene.
        /// </param>
        public virtual void PathObjectContaienrRemoved(uFrame.MVVM.ViewBase view)
        {
        }
        /// <summary>
        /// Sender is set to this view's view model before the command is pushed into its stream.
        /// </summary>
        public virtual void ExecutePOR_CreatePathObject()
        {
            POR_CreatePathObjectCommand command = new POR_CreatePathObjectCommand();
            command.Sender = this.PathObjectRoot;
            this.PathObjectRoot.POR_CreatePathObject.OnNext(command);
        }
        /// <param name="command">
        /// A POR_CreatePathObjectCommand instance with its parameters data populated allowing you to access the execution data.
        /// </param>
        public virtual void ExecutePOR_CreatePathObject(POR_CreatePathObjectCommand command)
        {
            // Any Sender already on the passed command is overwritten.
            command.Sender = this.PathObjectRoot;
            this.PathObjectRoot.POR_CreatePathObject.OnNext(command);
        }
    }
}
