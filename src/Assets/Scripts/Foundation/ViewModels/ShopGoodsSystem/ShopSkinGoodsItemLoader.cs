/*
 * Registers the shop goods item view models and their controllers with the uFrame container when
 * the system loads. For each of five item kinds, Load registers a new ViewModelManager and then
 * the matching controller. Each controller is read through a property that returns an injected
 * instance if one was set, and otherwise creates one through Container.CreateInstance on first
 * access.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using UniRx;
namespace RenleDor.AEX
{
    /// <summary>
    /// Concrete loader whose Load only calls ShopGoodsSystemLoaderBase.Load, so all registration
    /// happens in the base.
    /// </summary>
    public class ShopGoodsSystemLoader : ShopGoodsSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
    public class ShopGoodsSystemLoaderBase : uFrame.Kernel.SystemLoader
    {
         /// <summary>
         /// Cached controller instances, null until the matching property's getter creates one or
         /// the container injects one.
         /// </summary>
         private ShopGoodsItemRootController _ShopGoodsItemRootController;
         
         private ShopGGoodsItemController _ShopGGoodsItemController;
         
         private ShopSkinGoodsItemController _ShopSkinGoodsItemController;
         
         private DiamondGoodsItemController _DiamondGoodsItemController;
         
         private GiftBoxGoodsItemController _GiftBoxGoodsItemController;
        
    
     
         
         /// <summary>
         /// On the first read with no injected value, the getter creates the controller through
         /// Container.CreateInstance and keeps it, so later reads, including the one in Load,
         /// return the same object. The as-cast gives null if the created object has another type,
         /// and the next read then tries again. The other four controller properties follow the
         /// same pattern.
         /// </summary>
         [uFrame.IOC.Inject]
         public virtual ShopGoodsItemRootController ShopGoodsItemRootController
         {
             get
             {
                if (_ShopGoodsItemRootController == null)
                    _ShopGoodsItemRootController = this.Container.CreateInstance(typeof(ShopGoodsItemRootController)) as ShopGoodsItemRootController;
                return _ShopGoodsItemRootController;
             }
             set
             {
                _ShopGoodsItemRootController = value;
             }
         }
         
         [uFrame.IOC.Inject]
         public virtual ShopGGoodsItemController ShopGGoodsItemController
         {
             get
             {
                if (_ShopGGoodsItemController == null)
                    _ShopGGoodsItemController = this.Container.CreateInstance(typeof(ShopGGoodsItemController)) as ShopGGoodsItemController;
                return _ShopGGoodsItemController;
             }
             set
             {
                _ShopGGoodsItemController = value;
             }
         }
         
         [uFrame.IOC.Inject]
         public virtual ShopSkinGoodsItemController ShopSkinGoodsItemController
         {
             get
             {
                if (_ShopSkinGoodsItemController == null)
                    _ShopSkinGoodsItemController = this.Container.CreateInstance(typeof(ShopSkinGoodsItemController)) as ShopSkinGoodsItemController;
                return _ShopSkinGoodsItemController;
             }
             set
             {
                _ShopSkinGoodsItemController = value;
             }
         }
         
         [uFrame.IOC.Inject]
         public virtual DiamondGoodsItemController DiamondGoodsItemController
         {
             get
             {
                if (_DiamondGoodsItemController == null)
                    _DiamondGoodsItemController = this.Container.CreateInstance(typeof(DiamondGoodsItemController)) as DiamondGoodsItemController;
                return _DiamondGoodsItemController;
             }
             set
             {
                _DiamondGoodsItemController = value;
             }
         }
         
         [uFrame.IOC.Inject]
         public virtual GiftBoxGoodsItemController GiftBoxGoodsItemController
         {
             get
             {
                if (_GiftBoxGoodsItemController == null)
                    _GiftBoxGoodsItemController = this.Container.CreateInstance(typeof(GiftBoxGoodsItemController)) as GiftBoxGoodsItemController;
                return _GiftBoxGoodsItemController;
             }
             set
             {
                _GiftBoxGoodsItemController = value;
             }
         }

        /// <summary>
        /// Registers the view model manager before each controller, for five item kinds in a fixed
        /// order. Reading each controller property here is what creates the controller when none
        /// was injected.
        /// </summary>
        public override void Load()
        {
            this.Container.RegisterViewModelManager<ShopGoodsItemRootViewModel>(new ViewModelManager<ShopGoodsItemRootViewModel>());
            this.Container.RegisterController<ShopGoodsItemRootController>(this.ShopGoodsItemRootController);
            this.Container.RegisterViewModelManager<ShopGGoodsItemViewModel>(new ViewModelManager<ShopGGoodsItemViewModel>());
            this.Container.RegisterController<ShopGGoodsItemController>(this.ShopGGoodsItemController);
            this.Container.RegisterViewModelManager<ShopSkinGoodsItemViewModel>(new ViewModelManager<ShopSkinGoodsItemViewModel>());
            this.Container.RegisterController<ShopSkinGoodsItemController>(this.ShopSkinGoodsItemController);
            this.Container.RegisterViewModelManager<DiamondGoodsItemViewModel>(new ViewModelManager<DiamondGoodsItemViewModel>());
            this.Container.RegisterController<DiamondGoodsItemController>(this.DiamondGoodsItemController);
            this.Container.RegisterViewModelManager<GiftBoxGoodsItemViewModel>(new ViewModelManager<GiftBoxGoodsItemViewModel>());
            this.Container.RegisterController<GiftBoxGoodsItemController>(this.GiftBoxGoodsItemController);
        }
    }
}
