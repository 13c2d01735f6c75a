/*
 * Wires asset-bundle loader view models to controller logic. CreateEmpty builds a bare view model.
 * Initialize casts it and runs InitializeAssetBundleLoader, which points the Load and GetObject
 * signals at LoadHandler and GetObjectHandler and adds the model to the injected manager. Each
 * handler takes the sending view model off the command and passes it to the matching virtual hook,
 * Load or GetObject; the hooks do nothing in the base. DisposingViewModel removes the model from
 * the same manager, so AssetBundleLoaderViewModels lists only models that were initialized and not
 * yet disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;
using uFrame.IOC;
using UniRx;
namespace RenleDor.AEX
{
    public class AssetBundleLoaderControllerBase : Controller
    {

        private IViewModelManager _AssetBundleLoaderViewModelManager;

        private AssetBundleLoaderViewModel _AssetBundleLoaderRoot;
        
        public IEnumerable<AssetBundleLoaderViewModel> AssetBundleLoaderViewModels
        {
            get
            {
                // Filters the manager's contents to this view model type. OfType is evaluated
                // lazily, so each enumeration reflects later Add and Remove calls.
                return AssetBundleLoaderViewModelManager.OfType<AssetBundleLoaderViewModel>();
            }
        }
        
        [Inject("AssetBundleLoader")]
        public IViewModelManager AssetBundleLoaderViewModelManager
        {
            get
            {
                return _AssetBundleLoaderViewModelManager;
            }
            set
            {
                _AssetBundleLoaderViewModelManager = value;
            }
        }
        

        [Inject("AssetBundleLoaderRoot")]
        public AssetBundleLoaderViewModel AssetBundleLoaderRoot
        {
            get
            {
                return _AssetBundleLoaderRoot;
            }
            set
            {
                _AssetBundleLoaderRoot = value;
            }
        }

        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The "as" cast yields null for any other view model type, and
            // InitializeAssetBundleLoader then throws on its first line.
            InitializeAssetBundleLoader(viewModel as AssetBundleLoaderViewModel);
        }
        
        public virtual AssetBundleLoaderViewModel CreateAssetBundleLoader()
        {
            // A new GUID string is used as the identifier, so each call asks for a distinct one.
            return Create(Guid.NewGuid().ToString()) as AssetBundleLoaderViewModel;
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new AssetBundleLoaderViewModel(EventAggregator);
        }

        public virtual void InitializeAssetBundleLoader(AssetBundleLoaderViewModel viewModel)
        {

            // The Load and GetObject signals are created in the view model's Bind, so running this
            // before Bind fails with a null reference.
            viewModel.Load.Action = LoadHandler;

            viewModel.GetObject.Action = GetObjectHandler;

            AssetBundleLoaderViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            AssetBundleLoaderViewModelManager.Remove(viewModel);
        }

        public virtual void Load(AssetBundleLoaderViewModel viewModel)
        {
        }
        public virtual void GetObject(AssetBundleLoaderViewModel viewModel)
        {
        }
        public virtual void LoadHandler(LoadCommand command)
        {
            // A Sender that is null, or is not an AssetBundleLoaderViewModel, reaches Load as
            // null.
            Load(command.Sender as AssetBundleLoaderViewModel);
            
        }
        public virtual void GetObjectHandler(GetObjectCommand command)
        {
            GetObject(command.Sender as AssetBundleLoaderViewModel);
            
        }
    }
    
    public class AssetBundleLoaderController : AssetBundleLoaderControllerBase
    {

        public override void InitializeAssetBundleLoader(AssetBundleLoaderViewModel viewModel)
        {
            base.InitializeAssetBundleLoader(viewModel);
        }
        
        public override void Load(AssetBundleLoaderViewModel viewModel)
        {
            base.Load(viewModel);
        }
        public override void GetObject(AssetBundleLoaderViewModel viewModel)
        {
            base.GetObject(viewModel);
        }
    }
}
