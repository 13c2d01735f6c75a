/*
 * Registers the friend root view model and its controller with the uFrame container when the
 * system loads. Both objects are created lazily by their property getters on first read. Reading
 * them inside Load therefore creates them if needed. The same instances are then registered under
 * the view model type and the name FriendRoot.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;

namespace RenleDor.AEX{
    public class FriendSystemLoaderBase : SystemLoader {
        
        private FriendRootViewModel _FriendRoot;
        
        private FriendRootController _FriendRootController;
        
        [Inject("FriendRoot")]
        public virtual FriendRootViewModel FriendRoot {
            get {
                if ((this._FriendRoot == null)) {
                    // The name matches the Inject key and the registration name used in Load, so
                    // all three refer to the same instance.
                    this._FriendRoot = this.CreateViewModel<FriendRootViewModel>("FriendRoot");
                }
                return this._FriendRoot;
            }
            set {

            }
        }
        
        [Inject()]
        public virtual FriendRootController FriendRootController {
            get {
                if ((this._FriendRootController == null)) {
                    // The container builds the controller so that its own dependencies can be
                    // filled in. If the cast fails, the field stays null and the next read tries
                    // again.
                    this._FriendRootController = (Container.CreateInstance(typeof(FriendRootController)) as FriendRootController);
                }
                return this._FriendRootController;
            }
            set {
                this._FriendRootController = value;
            }
        }
        
        public override void Load() {

            	Container.RegisterViewModelManager<FriendRootViewModel>(new ViewModelManager<FriendRootViewModel>());
            	// Reading the property here creates the controller if nothing has been assigned
            	// yet.
            	Container.RegisterController<FriendRootController>(this.FriendRootController);
            	Container.RegisterViewModel<FriendRootViewModel>(FriendRoot,"FriendRoot");
        }
    }
}
