/*
 * Registers the level system with the container: a view model manager, the level manager
 * controller, and a root view model under the name LevelManagerRoot, which the loader service
 * injects by that name. The controller and the root view model are both created lazily on first
 * access.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;


namespace RenleDor.AEX
{
    public class LevelSystemLoaderBase : SystemLoader
    {
        private LevelManagerViewModel _LevelManagerRoot;
        private LevelManagerController _LevelManagerController;
        public LevelSystemLoaderBase()
        {
        }
            
        [Inject("LevelManagerRoot")]
        public virtual LevelManagerViewModel LevelManagerRoot
        {
            get
            {
                // Created on first read, so Load registers the same instance that later reads
                // return.
                if (_LevelManagerRoot == null)
                {
                    _LevelManagerRoot = this.CreateViewModel<LevelManagerViewModel>("LevelManagerRoot");
                }
                return _LevelManagerRoot;
            }
            // Assignments are ignored, so injection cannot replace the instance created here.
            set
            {
            }
        }
            
        [Inject()]
        public virtual LevelManagerController LevelManagerController
        {
            get
            {
                if (_LevelManagerController == null)
                {
                    _LevelManagerController = this.Container.CreateInstance(typeof(LevelManagerController)) as LevelManagerController;
                }
                return _LevelManagerController;
            }
            set
            {
                _LevelManagerController = value;
            }
        }
            
        public override  void Load()
        {
            this.RegisterViewModelManager<LevelManagerViewModel>(Container, new ViewModelManager<LevelManagerViewModel>());
            this.RegisterController<LevelManagerController>(Container, LevelManagerController);
            this.RegisterViewModel<LevelManagerViewModel>(Container, LevelManagerRoot, "LevelManagerRoot");
        }
    }
}
