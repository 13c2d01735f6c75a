/*
 * View model for one skin sold in the shop. It adds an ownership flag and a display name to the
 * shared goods item. Every price, flag and id is read from the shell price table row for the
 * item's GoodsId at the moment of the call, so nothing is cached here. The IsOwn observable exists
 * only after Bind runs, and FillProperties then registers it alongside the inherited properties.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using uFrame.MVVM;
using UniRx;

namespace RenleDor.AEX
{
    public class ShopSkinGoodsItemViewModel : ShopGoodsItemRootViewModel
    {
        /// <summary>
        /// Backing observable, null until Bind creates it, so IsOwn must not be read or set before
        /// Bind.
        /// </summary>
        private P<bool> _IsOwnProperty;

        public int SkinId;

        public ReactiveProperty<string> SkinName = new ReactiveProperty<string>();

        public ShopSkinGoodsItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual P<bool> IsOwnProperty
        {
            get
            {
                return this._IsOwnProperty;
            }
            set
            {
                this._IsOwnProperty = value;
            }
        }

        public virtual bool IsOwn
        {
            get
            {
                return this.IsOwnProperty.Value;
            }
            set
            {
                this.IsOwnProperty.Value = value;
            }
        }

        /// <summary>
        /// Looked up again on every access through DataService.GeneralInfo, keyed by GoodsId.
        /// </summary>
        private JToken PriceConfig
        {
            get
            {
                return DataService.GeneralInfo.ShellPriceTable[GoodsId];
            }
        }

        public int ShellId
        {
            get
            {
                return PriceConfig["shell_id"].Value<int>();
            }
        }

        public bool GetIsHot()
        {
            return (bool)PriceConfig["hot_sell"];
        }

        public int GetShowIdex()
        {
            return (int)PriceConfig["show_index"];
        }

        public int GetSkinOldDiamondPrice()
        {
            return (int)PriceConfig["need_diamond"];
        }

        public int GetSkinDiamondPrice()
        {
            // A PromotionType of -1 selects the need_diamond_expire price. Any other value gives
            // need_diamond, the same price GetSkinOldDiamondPrice returns.
            if (PromotionType == -1)
            {
                return (int)PriceConfig["need_diamond_expire"];
            }
            return (int)PriceConfig["need_diamond"];
        }

        public float GetSkinCNPrice()
        {
            return (float)PriceConfig["need_real_money_cn"];
        }

        public string GetProductID()
        {
            return (string)PriceConfig["cn_product_id"];
        }

        public string GetCNProductDescribe()
        {
            return (string)PriceConfig["cn_describe"];
        }

        public string GetIAPProductId()
        {
            var productName = (string)PriceConfig["product_id"];
            // An empty or null product_id yields string.Empty. Otherwise the product name is
            // resolved to an id through the IAP goods table.
            if (string.IsNullOrEmpty(productName))
            {
                return string.Empty;
            }
            return DataService.GeneralInfo.IAPGoodsTable[productName]["id"].Value<string>();
        }

        public override void Bind()
        {
            base.Bind();
            // Created after base.Bind and named IsOwn after the property it backs.
            this._IsOwnProperty = new P<bool>(this, "IsOwn");
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Appended after the base entries, so IsOwn is listed with the inherited properties.
            list.Add(new ViewModelPropertyInfo(this._IsOwnProperty, false, false, false, false));
        }
    }
}
