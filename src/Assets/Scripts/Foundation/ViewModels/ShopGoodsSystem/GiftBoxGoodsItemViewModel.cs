/*
 * Gift box item in the shop, holding an ID, an observable name and a uFrame property holding a
 * list of Treasure. Bind creates GiftArrayProperty, and GiftArray reads and writes through it, so
 * GiftArray throws NullReferenceException before Bind has run.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using UniRx;

namespace RenleDor.AEX
{
    public class GiftBoxGoodsItemViewModel : ShopGoodsItemRootViewModel
    {
        private P<List<Treasure>> _GiftArrayProperty;

        public string GiftBoxID;

        public ReactiveProperty<string> GiftName = new ReactiveProperty<string>();

        public GiftBoxGoodsItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual P<List<Treasure>> GiftArrayProperty
        {
            get
            {
                return this._GiftArrayProperty;
            }
            set
            {
                this._GiftArrayProperty = value;
            }
        }

        public virtual List<Treasure> GiftArray
        {
            get
            {
                return this.GiftArrayProperty.Value;
            }
            set
            {
                this.GiftArrayProperty.Value = value;
            }
        }

        public int GetEffectLevel
        {
            get
            {
                // Same one-based shift as the diamond item; for example, GoodsId 2 gives 3.
                return GoodsId + 1;
            }
        }

        public bool IsLocalActivityGift
        {
            get
            {
                // True only when the ID matches the user's ExpireGiftID; an empty ID or a missing
                // DataService gives false.
                return DataService != null && !string.IsNullOrEmpty(GiftBoxID)
                    && GiftBoxID == DataService.UserCommonInfo.ExpireGiftID;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // The base binds first, then this replaces any GiftArrayProperty set earlier with a
            // new one named GiftArray.
            this._GiftArrayProperty = new P<List<Treasure>>(this, "GiftArray");
        }

        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Registers the gift list so that uFrame's property enumeration includes it alongside
            // the base properties.
            list.Add(new ViewModelPropertyInfo(this._GiftArrayProperty, false, false, false, false));
        }
    }
}
