namespace RenleDor.AEX {
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.Attributes;
    using uFrame.IOC;
    using UniRx;
    
    
    public class GiftBoxScreenView : GiftBoxScreenViewBase {
        
        public GiftBoxScreenView() {
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
        
        public override uFrame.MVVM.ViewBase GoodsCollectionsCreateView(uFrame.MVVM.ViewModel viewModel) {
            // Loads the "ShopGiftGoodsItem" view for this item, passing the GoodsCollections entry
            // looked up by the view model's GoodsId; the cast requires a
            // GiftBoxGoodsItemViewModel.
            return AssetBundleManager.GetAssetsWithView<GiftBoxGoodsItemView>(@"guicanvas", "ShopGiftGoodsItem", GiftBoxScreen.GoodsCollections[((GiftBoxGoodsItemViewModel)(viewModel)).GoodsId], true, "Artworks");
        }

        public override void GoodsCollectionsAdded(uFrame.MVVM.ViewBase view) {
            base.GoodsCollectionsAdded(view);
            // SetParent keeps the world transform by default, so local scale and anchored position
            // are reset on the next lines.
            view.transform.SetParent(this.GoodsContent.transform);
            UIExpandTool.AddLocalize(view.transform);
            view.transform.localScale = Vector3.one;
            view.rectTransform().anchoredPosition3D = Vector3.zero;
            // Local activity gifts become the first child; when several are added, each newer one
            // lands ahead of earlier ones.
            if (view.GetViewModel<GiftBoxGoodsItemViewModel>().IsLocalActivityGift)
            {
                view.transform.SetAsFirstSibling();
            }
        }
    }
}
