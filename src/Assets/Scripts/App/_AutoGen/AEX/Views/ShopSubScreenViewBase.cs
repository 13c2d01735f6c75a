/*
 * Serves as the base view for the shop sub-screen. On top of CenterCommonScreenView, it binds one
 * command and mirrors the model's GoodsCollections as child views. Bind subscribes
 * InitShopSubScreenCmdExecuted, then hands the collection to BindToViewCollection with a create
 * callback and add and remove hooks, all of them overridable. ExecuteInitShopSubScreenCmd sends
 * the command the other way, with the model as Sender.
 */
namespace RenleDor.AEX
{
    using System;
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UnityEngine.Serialization;
    
    
    public class ShopSubScreenViewBase : CenterCommonScreenView
    {
        
        [UFToggleGroup("InitShopSubScreenCmd")]
        [HideInInspector]
        public bool _BindInitShopSubScreenCmd = true;
        
        [UFToggleGroup("GoodsCollections")]
        [HideInInspector]
        public bool _BindGoodsCollections = true;
        
        /// <summary>
        /// _GoodsCollectionsParent and _GoodsCollectionsViewFirst are passed straight to
        /// BindToViewCollection as its last two arguments.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("GoodsCollections")]
        [FormerlySerializedAs("_GoodsCollectionsparent")]
        protected UnityEngine.Transform _GoodsCollectionsParent;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("GoodsCollections")]
        [FormerlySerializedAs("_GoodsCollectionsviewFirst")]
        protected bool _GoodsCollectionsViewFirst;
        
        public ShopSubScreenViewBase()
        {
        }

        public override string DefaultIdentifier
        {
            get
            {
                
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                
                return typeof(ShopSubScreenViewModel);
            }
        }

        public ShopSubScreenViewModel ShopSubScreen
        {
            get
            {
                
                return (ShopSubScreenViewModel)ViewModelObject;
            }
        }

        /// <summary>
        /// Adds no values of its own to copy into the model, so only the base initialization runs.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {

            base.Bind();
            if (_BindInitShopSubScreenCmd)
            {
				 ViewBindings.BindCommandExecuted(this, ShopSubScreen.InitShopSubScreenCmd, this.InitShopSubScreenCmdExecuted);;
            }

            if (_BindGoodsCollections)
            {
				   ViewBindings.BindToViewCollection(this, ShopSubScreen.GoodsCollections, this.GoodsCollectionsCreateView, this.GoodsCollectionsAdded, this.GoodsCollectionsRemoved, _GoodsCollectionsParent, _GoodsCollectionsViewFirst);
            }

        }

        public virtual void InitShopSubScreenCmdExecuted(InitShopSubScreenCmdCommand command)
        {
        }

        /// <summary>
        /// Passed to BindToViewCollection as the factory that turns an item's view model into a
        /// view. The base delegates to InstantiateView, so override this method to build a
        /// different view per item.
        /// </summary>
        public virtual ViewBase GoodsCollectionsCreateView(ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }

        public virtual void GoodsCollectionsAdded(ViewBase view)
        {
        }

        public virtual void GoodsCollectionsRemoved(ViewBase view)
        {
        }
        
        public virtual void ExecuteInitShopSubScreenCmd()
        {
                InitShopSubScreenCmdCommand cmd = new InitShopSubScreenCmdCommand();
                cmd.Sender = this.ShopSubScreen;
                this.ShopSubScreen.InitShopSubScreenCmd.OnNext(cmd);
        }
        
        /// <summary>
        /// Overwrites any Sender on the passed command with this screen's model. ShopSubScreen
        /// casts ViewModelObject, so both overloads throw if the attached model is not a
        /// ShopSubScreenViewModel.
        /// </summary>
        public virtual void ExecuteInitShopSubScreenCmd(InitShopSubScreenCmdCommand command)
        {
            command.Sender = this.ShopSubScreen;
            this.ShopSubScreen.InitShopSubScreenCmd.OnNext(command);
        }
    }
}
