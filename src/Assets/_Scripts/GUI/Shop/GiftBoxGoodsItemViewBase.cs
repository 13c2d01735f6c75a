/*
 * Base view of a gift box shop item, built like the diamond item view but without ExpendGType and
 * with a GiftArray list of Treasure. InitializeViewModel copies four inspector values into the
 * model, and Bind subscribes five properties and two commands, each behind a toggle. IsHot drives
 * HotImage and LimitedTime becomes an hours:minutes:seconds text. The rest are empty overridable
 * handlers.
 */
namespace RenleDor.AEX
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UnityEngine.Serialization;
    
    
    public class GiftBoxGoodsItemViewBase : ViewBase
    {
        
        /// <summary>
        /// Shown for a hot item and hidden otherwise; may be left unset.
        /// </summary>
        public GameObject HotImage;
        
        /// <summary>
        /// Receives the remaining time; may be left unset.
        /// </summary>
        public Text LimitedTimeText;
        
        /// <summary>
        /// Starting values for the model, copied in InitializeViewModel; GiftArray has none here.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsHot;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _LimitedTime;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _PromotionType;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GoodsShowIndex;
        
        [UFToggleGroup("IsHot")]
        [HideInInspector]
        public bool _BindIsHot = true;
        
        [FormerlySerializedAs("_IsHotonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("IsHot")]
        [SerializeField]
        protected bool _IsHotOnlyWhenChanged;
        
        [UFToggleGroup("LimitedTime")]
        [HideInInspector]
        public bool _BindLimitedTime = true;
        
        [FormerlySerializedAs("_LimitedTimeonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("LimitedTime")]
        [SerializeField]
        protected bool _LimitedTimeOnlyWhenChanged;
        
        [UFToggleGroup("PromotionType")]
        [HideInInspector]
        public bool _BindPromotionType = true;
        
        [FormerlySerializedAs("_PromotionTypeonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("PromotionType")]
        [SerializeField]
        protected bool _PromotionTypeOnlyWhenChanged;
        
        [UFToggleGroup("GoodsShowIndex")]
        [HideInInspector]
        public bool _BindGoodsShowIndex = true;
        
        [FormerlySerializedAs("_GoodsShowIndexonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("GoodsShowIndex")]
        [SerializeField]
        protected bool _GoodsShowIndexOnlyWhenChanged;
        
        /// <summary>
        /// GiftArray can be bound but has no serialized starting value, so the model's own list is
        /// left as it is.
        /// </summary>
        [UFToggleGroup("GiftArray")]
        [HideInInspector]
        public bool _BindGiftArray = true;
        
        /// <summary>
        /// FormerlySerializedAs carries over values saved under the lowercase "onlyWhenChanged"
        /// spelling.
        /// </summary>
        [FormerlySerializedAs("_GiftArrayonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("GiftArray")]
        [SerializeField]
        protected bool _GiftArrayOnlyWhenChanged;
        
        [UFToggleGroup("InitShopGoodsCmd")]
        [HideInInspector]
        public bool _BindInitShopGoodsCmd = true;
        
        [UFToggleGroup("BuyCallBackCmd")]
        [HideInInspector]
        public bool _BindBuyCallBackCmd = true;
        
        public GiftBoxGoodsItemViewBase()
        {
        }

        public override string DefaultIdentifier
        {
            get
            {
                
                // The base identifier, not a fixed one.
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                
                return typeof(GiftBoxGoodsItemViewModel);
            }
        }

        public GiftBoxGoodsItemViewModel GiftBoxGoodsItem
        {
            get
            {
                
                // Unchecked cast of the bound view model.
                return (GiftBoxGoodsItemViewModel)ViewModelObject;
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // Runs after base.InitializeViewModel, so these four assignments are the last word on
            // the starting values.
            GiftBoxGoodsItemViewModel self = ((GiftBoxGoodsItemViewModel)(model));
            self.IsHot = this._IsHot;
            self.LimitedTime = this._LimitedTime;
            self.PromotionType = this._PromotionType;
            self.GoodsShowIndex = this._GoodsShowIndex;
        }

        public override void Bind()
        {

            // Every guarded subscription below dereferences GiftBoxGoodsItem, which requires a
            // GiftBoxGoodsItemViewModel.
            base.Bind();
            if (_BindIsHot)
            {
				 ViewBindings.BindProperty(this, GiftBoxGoodsItem.IsHotProperty, this.IsHotChanged, this._IsHotOnlyWhenChanged);;
            }

            if (_BindLimitedTime)
            {
				 ViewBindings.BindProperty(this, GiftBoxGoodsItem.LimitedTimeProperty, this.LimitedTimeChanged, this._LimitedTimeOnlyWhenChanged);;
            }

            if (_BindPromotionType)
            {
				 ViewBindings.BindProperty(this, GiftBoxGoodsItem.PromotionTypeProperty, this.PromotionTypeChanged, this._PromotionTypeOnlyWhenChanged);;
            }

            if (_BindGoodsShowIndex)
            {
				 ViewBindings.BindProperty(this, GiftBoxGoodsItem.GoodsShowIndexProperty, this.GoodsShowIndexChanged, this._GoodsShowIndexOnlyWhenChanged);;
            }

            if (_BindGiftArray)
            {
				 // GiftArrayChanged receives the whole List<Treasure>; its handler is empty here.
				 ViewBindings.BindProperty(this, GiftBoxGoodsItem.GiftArrayProperty, this.GiftArrayChanged, this._GiftArrayOnlyWhenChanged);;
            }

            if (_BindInitShopGoodsCmd)
            {
				 ViewBindings.BindCommandExecuted(this, GiftBoxGoodsItem.InitShopGoodsCmd, this.InitShopGoodsCmdExecuted);;
            }

            if (_BindBuyCallBackCmd)
            {
				 ViewBindings.BindCommandExecuted(this, GiftBoxGoodsItem.BuyCallBackCmd, this.BuyCallBackCmdExecuted);;
            }

        }

        public virtual void IsHotChanged(bool arg1)
        {
            if (HotImage != null)
            {
                // Active exactly when IsHot is true.
                HotImage.SetActive(arg1);
            }
        }

        public virtual void LimitedTimeChanged(int arg1)
        {
            if (LimitedTimeText != null)
            {
                // Clamps negatives to zero, so an expired timer reads 00:00:00.
                var time = arg1 > 0 ? arg1 : 0;
                // 7384 seconds reads 02:03:04 (7384/3600 = 2, 184/60 = 3, 184%60 = 4), and hours
                // keep growing past 99.
                LimitedTimeText.text = string.Format("{0:00}:{1:00}:{2:00}", time / 3600, (time % 3600) / 60, time % 60);
            }
        }

        public virtual void PromotionTypeChanged(int arg1)
        {
        }

        public virtual void GoodsShowIndexChanged(int arg1)
        {
        }

        /// <summary>
        /// Override it to react to a new gift list; empty by default.
        /// </summary>
        public virtual void GiftArrayChanged(List<Treasure> arg1)
        {
        }

        /// <summary>
        /// Called after InitShopGoodsCmd executes, when its toggle was set at Bind.
        /// </summary>
        public virtual void InitShopGoodsCmdExecuted(InitShopGoodsCmdCommand command)
        {
        }

        /// <summary>
        /// Called after BuyCallBackCmd executes, when _BindBuyCallBackCmd was set.
        /// </summary>
        public virtual void BuyCallBackCmdExecuted(BuyCallBackCmdCommand command)
        {
        }
    }
}
