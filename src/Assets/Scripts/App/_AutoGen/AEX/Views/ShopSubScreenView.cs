/*
 * Shop sub-screen view that adds a GoodsContent GameObject field to its generated base; both
 * overrides only call the base.
 */
using UnityEngine;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShopSubScreenView : ShopSubScreenViewBase
    {
        public GameObject GoodsContent;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
