/*
 * Base view of a diamond shop item. InitializeViewModel seeds the model with the serialized
 * inspector values, then Bind subscribes five properties and two commands, each behind its own
 * toggle. Only IsHotChanged and LimitedTimeChanged do anything here: IsHot shows or hides
 * HotImage, and LimitedTime is shown as a clock. The other handlers are empty virtual methods for
 * a subclass to override.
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
    
    
    public class DiamondGoodsItemViewBase : ViewBase
    {
        
        /// <summary>
        /// Optional; IsHotChanged does nothing while it is unset.
        /// </summary>
        public GameObject HotImage;
        
        /// <summary>
        /// Optional; LimitedTimeChanged writes nothing while it is unset.
        /// </summary>
        public Text LimitedTimeText;
        
        /// <summary>
        /// These five values become the view model's starting values in InitializeViewModel.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public ShopGType _ExpendGType;
        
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
        
        /// <summary>
        /// When false, Bind leaves ExpendGType unsubscribed, but its starting value is still copied
        /// into the model.
        /// </summary>
        [UFToggleGroup("ExpendGType")]
        [HideInInspector]
        public bool _BindExpendGType = true;
        
        /// <summary>
        /// FormerlySerializedAs keeps values saved under the lowercase "onlyWhenChanged" name. The
        /// flag is passed as BindProperty's fourth argument.
        /// </summary>
        [FormerlySerializedAs("_ExpendGTypeonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("ExpendGType")]
        [SerializeField]
        protected bool _ExpendGTypeOnlyWhenChanged;
        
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
        
        [UFToggleGroup("InitShopGoodsCmd")]
        [HideInInspector]
        public bool _BindInitShopGoodsCmd = true;
        
        [UFToggleGroup("BuyCallBackCmd")]
        [HideInInspector]
        public bool _BindBuyCallBackCmd = true;
        
        public DiamondGoodsItemViewBase()
        {
        }

        public override string DefaultIdentifier
        {
            get
            {
                
                // Keeps the base identifier rather than a fixed one.
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                
                return typeof(DiamondGoodsItemViewModel);
            }
        }

        public DiamondGoodsItemViewModel DiamondGoodsItem
        {
            get
            {
                
                // Unchecked cast of the bound view model; null when none is bound.
                return (DiamondGoodsItemViewModel)ViewModelObject;
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // Cast without a check. It runs after the base call, so the inspector values are the
            // last ones written.
            DiamondGoodsItemViewModel self = ((DiamondGoodsItemViewModel)(model));
            self.ExpendGType = this._ExpendGType;
            self.IsHot = this._IsHot;
            self.LimitedTime = this._LimitedTime;
            self.PromotionType = this._PromotionType;
            self.GoodsShowIndex = this._GoodsShowIndex;
        }

        public override void Bind()
        {

            // The base binds first. Every subscription after it reads DiamondGoodsItem, so the
            // bound view model must be a DiamondGoodsItemViewModel.
            base.Bind();
            if (_BindExpendGType)
            {
				 // The same toggle-then-bind pattern repeats for each property below.
				 ViewBindings.BindProperty(this, DiamondGoodsItem.ExpendGTypeProperty, this.ExpendGTypeChanged, this._ExpendGTypeOnlyWhenChanged);;
            }

            if (_BindIsHot)
            {
				 ViewBindings.BindProperty(this, DiamondGoodsItem.IsHotProperty, this.IsHotChanged, this._IsHotOnlyWhenChanged);;
            }

            if (_BindLimitedTime)
            {
				 ViewBindings.BindProperty(this, DiamondGoodsItem.LimitedTimeProperty, this.LimitedTimeChanged, this._LimitedTimeOnlyWhenChanged);;
            }

            if (_BindPromotionType)
            {
				 ViewBindings.BindProperty(this, DiamondGoodsItem.PromotionTypeProperty, this.PromotionTypeChanged, this._PromotionTypeOnlyWhenChanged);;
            }

            if (_BindGoodsShowIndex)
            {
				 ViewBindings.BindProperty(this, DiamondGoodsItem.GoodsShowIndexProperty, this.GoodsShowIndexChanged, this._GoodsShowIndexOnlyWhenChanged);;
            }

            if (_BindInitShopGoodsCmd)
            {
				 // Command subscriptions take no only-when-changed flag.
				 ViewBindings.BindCommandExecuted(this, DiamondGoodsItem.InitShopGoodsCmd, this.InitShopGoodsCmdExecuted);;
            }

            if (_BindBuyCallBackCmd)
            {
				 ViewBindings.BindCommandExecuted(this, DiamondGoodsItem.BuyCallBackCmd, this.BuyCallBackCmdExecuted);;
            }

        }

        /// <summary>
        /// Empty by default, like the promotion, index and command handlers below.
        /// </summary>
        public virtual void ExpendGTypeChanged(ShopGType arg1)
        {
        }

        public virtual void IsHotChanged(bool arg1)
        {
            if (HotImage != null)
            {
                // True shows the hot marker, and false hides it.
                HotImage.SetActive(arg1);
            }
        }

        public virtual void LimitedTimeChanged(int arg1)
        {
            if (LimitedTimeText != null)
            {
                // Negative seconds are shown as 00:00:00.
                var time = arg1 > 0 ? arg1 : 0;
                // 3725 seconds gives 01:02:05. Hours do not wrap, so 90000 gives 25:00:00 and
                // 360000 gives 100:00:00.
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
        /// Runs after the view model's InitShopGoodsCmd executes, when _BindInitShopGoodsCmd was
        /// set at Bind.
        /// </summary>
        public virtual void InitShopGoodsCmdExecuted(InitShopGoodsCmdCommand command)
        {
        }

        /// <summary>
        /// Works the same way for BuyCallBackCmd.
        /// </summary>
        public virtual void BuyCallBackCmdExecuted(BuyCallBackCmdCommand command)
        {
        }
    }
}
