/*
 * Shows the diamond shop's goods list. Each goods view model gets a "ShopDiamondGoodsItem" view
 * from an asset bundle, parented under GoodsContent. The content's width is recomputed from the
 * item count on every addition.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

namespace RenleDor.AEX
{
    public class DiamondScreenView : DiamondScreenViewBase
    {

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void InitShopSubScreenCmdExecuted(InitShopSubScreenCmdCommand command)
        {
            base.InitShopSubScreenCmdExecuted(command);

        }

     
        public override ViewBase GoodsCollectionsCreateView(ViewModel viewModel)
        {
            return AssetBundleManager.GetAssetsWithView<DiamondGoodsItemView>("guicanvas", "ShopDiamondGoodsItem", viewModel, true, "Artworks");
        }

        public override void GoodsCollectionsAdded(ViewBase view)
        {
            base.GoodsCollectionsAdded(view);
            // Width is 322 per item minus 10 per gap: with 3 items, 966 − 20 = 946. Height is
            // kept.
            GoodsContent.transform.rectTransform().sizeDelta = new Vector2(322 * DiamondScreen.GoodsCollections.Count - 10 * (DiamondScreen.GoodsCollections.Count - 1), GoodsContent.transform.rectTransform().sizeDelta.y);
            view.transform.SetParent(GoodsContent.transform);
            view.transform.AddLocalize();
            // The cast relies on the views being made by GoodsCollectionsCreateView above.
            var itemView = view as DiamondGoodsItemView;
            itemView.ParentContent = GoodsContent.transform;

            // SetParent keeps world scale by default, so the local scale is reset after
            // reparenting.
            view.transform.localScale = Vector3.one;
        }


    }





}
