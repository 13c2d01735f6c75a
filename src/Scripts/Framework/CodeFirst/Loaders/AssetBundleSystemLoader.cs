/*
 * Registers the asset-bundle loader pieces with the dependency container: a fresh view model
 * manager, one controller instance, and the root view model under the name
 * "AssetBundleLoaderRoot". That is the same name the controller injects and the view uses as its
 * default identifier. The getters create the controller and the root view model on first access,
 * so Load creates them if nothing was injected earlier.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;
using uFrame.IOC;
using UniRx;


namespace RenleDor.AEX
{
    public class AssetBundleSystemLoaderBase : SystemLoader
    {
        
        
        private AssetBundleLoaderViewModel _AssetBundleLoaderRoot;
        
        private AssetBundleLoaderController _AssetBundleLoaderController;
        
        [Inject("AssetBundleLoaderRoot")]
        public virtual AssetBundleLoaderViewModel AssetBundleLoaderRoot
        {
            get
            {
                if (this._AssetBundleLoaderRoot == null)
                {
                    // Created through the loader's CreateViewModel, with the registration name as
                    // its identifier, then cached so that later reads return the same instance.
                    this._AssetBundleLoaderRoot = this.CreateViewModel<AssetBundleLoaderViewModel>("AssetBundleLoaderRoot");
                }
                return _AssetBundleLoaderRoot;
            }
            set
            {
            }
        }
        
        [Inject]
        public virtual AssetBundleLoaderController AssetBundleLoaderController
        {
            get
            {
                if (this._AssetBundleLoaderController == null)
                {
                    // Built by the container and cached, so Load registers the same controller
                    // that later reads return.
                    this._AssetBundleLoaderController = this.Container.CreateInstance(typeof(AssetBundleLoaderController)) as AssetBundleLoaderController;
                }
                return _AssetBundleLoaderController;
            }
            set
            {
                _AssetBundleLoaderController = value;
            }
        }
        
        public override void Load()
        {
            
            this.Container.RegisterViewModelManager<AssetBundleLoaderViewModel>(new ViewModelManager<AssetBundleLoaderViewModel>());
            this.Container.RegisterController<AssetBundleLoaderController>(this.AssetBundleLoaderController);
            this.Container.RegisterViewModel<AssetBundleLoaderViewModel>(this.AssetBundleLoaderRoot, "AssetBundleLoaderRoot");
        }
    }
    
    public class AssetBundleSystemLoader : AssetBundleSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();
        } 
    }
}
