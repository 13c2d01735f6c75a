/*
 * Registers the test level's root view model manager and root controller in the container when
 * Load runs; the controller is the injected one or, if none was set, one the container creates on
 * first read.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    /// <summary>
    /// The base class for TestLevelSystemLoader
    /// Do not modify this file, it will be overwritten.
    /// </summary>
    public class TestLevelSystemLoaderBase : uFrame.Kernel.SystemLoader
    {
        private TestLevelRootController _TestLevelRootController;

        [uFrame.IOC.Inject]
        public virtual TestLevelRootController TestLevelRootController
        {
            get
            {
                if (_TestLevelRootController == null)
                {
                    // Created lazily on first read when nothing was injected; the as-cast leaves
                    // null if the container returns another type, and the next read then tries
                    // again.
                    _TestLevelRootController = Container.CreateInstance(typeof(TestLevelRootController)) as TestLevelRootController;
                }
                return _TestLevelRootController;
            }
            set
            {
                _TestLevelRootController = value;
            }
        }

        public override void Load()
        {
            this.RegisterViewModelManager<TestLevelRootViewModel>(this.Container, new ViewModelManager<TestLevelRootViewModel>());
            this.RegisterController<TestLevelRootController>(this.Container, this.TestLevelRootController);
        }
    }
}
