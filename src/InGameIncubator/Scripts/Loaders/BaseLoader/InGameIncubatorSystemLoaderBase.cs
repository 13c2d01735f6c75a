/*
 * System loader base that puts the path-object and path-object-root controllers and their view
 * model managers into the uFrame container. Each controller property creates its controller
 * through the container on first read and caches it, unless a value was already set. Load
 * registers a new manager for each view model type before registering the matching controller.
 */
using uFrame.Kernel;
using uFrame.MVVM;


namespace RenleDor.AEX {
    /// <summary>
    /// This class is for reference only. It is an automatic generated code from
    /// uFrame 2.8.2.0. Use this class with extreme caution.
    /// </summary>
    public class InGameIncubatorSystemLoaderBase : uFrame.Kernel.SystemLoader {
        private PathObjectController _PathObjectController;
        private PathObjectRootController _PathObjectRootController;
        [uFrame.IOC.Inject]
        public virtual PathObjectController PathObjectController
        {
            get
            {
                // Lazy creation: the first get builds the controller through
                // Container.CreateInstance, and later gets return the same instance.
                if ((_PathObjectController == null))
                {
                    _PathObjectController = (this.Container.CreateInstance(typeof(PathObjectController)) as PathObjectController);
                }
                return _PathObjectController;
            }
            set
            {
                _PathObjectController = value;
            }
        }
        [uFrame.IOC.Inject]
        public virtual PathObjectRootController PathObjectRootController
        {
            get
            {
                if ((_PathObjectRootController == null))
                {
                    _PathObjectRootController = (this.Container.CreateInstance(typeof(PathObjectRootController)) as PathObjectRootController);
                }
                return _PathObjectRootController;
            }
            set
            {
                _PathObjectRootController = value;
            }
        }
        /// <summary>
        /// Reading this.PathObjectController here triggers that lazy creation when nothing was
        /// injected. The same applies to PathObjectRootController.
        /// </summary>
        public override void Load()
        {
            Container.RegisterViewModelManager<PathObjectViewModel>(new uFrame.MVVM.ViewModelManager<PathObjectViewModel>());
            Container.RegisterController<PathObjectController>(this.PathObjectController);
            Container.RegisterViewModelManager<PathObjectRootViewModel>(new uFrame.MVVM.ViewModelManager<PathObjectRootViewModel>());
            Container.RegisterController<PathObjectRootController>(this.PathObjectRootController);
        }
    }
}
