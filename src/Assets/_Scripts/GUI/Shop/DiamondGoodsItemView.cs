/*
 * Drives one diamond shop entry from its view model. Bind finds the child objects by fixed
 * hierarchy paths, wires the buy button and toggles the ad loading indicator, while AfterBind
 * pushes the price text and the normal and extra counts into their labels. The promotion-type and
 * payment-type change handlers show or hide the badges and price sections, and both call
 * SetImageColor, which reads both values to color the buy button. A true purchase callback
 * publishes a main-screen currency refresh, first playing a fly effect and sound if the shop
 * screen is active. The item's x position follows its show index.
 */
using System;
using DarkTonic.MasterAudio;
using I2.Loc;
using Newtonsoft.Json.Linq;
using RenleDor.AEX;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using uFrame.MVVM.Services;
using Random = System.Random;

namespace RenleDor.AEX
{
	public class DiamondGoodsItemView : DiamondGoodsItemViewBase {
	    public GameObject RightTop;
	    public Text NormalExpendText;
        public Text CurrentExpendText;
        public GameObject Limited;
        public GameObject Extra;
	    public Text ExtraText;
	    public Text NormalCountText;
	    public Button BuyButton;
	    public Image GoodsImage;
	    public GameObject ExpendDollar;
	    public GameObject FreeContent;
	    private bool IsPlayingAds;

	    private Sprite sprite;
	    private RectTransform rectTransform;
	    public Transform ParentContent;

	    protected override void InitializeViewModel(ViewModel model)
	    {
	        base.InitializeViewModel(model);
	    }

        /// <summary>
        /// Ads offers get one color whatever the promotion; otherwise promotion type 1 gets its own
        /// color and every other type shares a third.
        /// </summary>
        void SetImageColor()
        {
            if (DiamondGoodsItem.ExpendGType != ShopGType.Ads)
            {
                if (DiamondGoodsItem.PromotionType == 1)
                {
                    BuyButton.transform.GetComponent<Image>().color = new Color32(160,7,255,255);
                }
                else
                {
                    BuyButton.transform.GetComponent<Image>().color = new Color32(224, 49, 92, 255);
                }
            }
            else
            {
                BuyButton.transform.GetComponent<Image>().color = new Color32(255, 168, 0, 255);
            }
        }

        public override void PromotionTypeChanged(int arg1)
        {
            base.PromotionTypeChanged(arg1);
            // Skips the update while BuyButton is unassigned, because the steps below touch it and
            // the other child objects.
            if (BuyButton == null)
            {
                return;
            }
            switch (arg1)
            {
                // A value of -1 changes nothing, and so does any value not listed.
                case -1:
                    break;
                case 0:
                    SetImageColor();
                    Limited.SetActive(false);
                    Extra.SetActive(false);
                    RightTop.SetActive(false);
                    break;
                case 1:
                    SetImageColor();
                    // Type 1 shows both the limited-time and extra badges; RightTop stays hidden
                    // in both handled cases.
                    Limited.SetActive(true);
                    Extra.SetActive(true);
                    RightTop.SetActive(false);
                    break;
            }
        }

	    public override void ExpendGTypeChanged(ShopGType arg1)
	    {
	        base.ExpendGTypeChanged(arg1);
            // Skips the update while ExpendDollar is unassigned, because the cases below toggle
            // it.
            if (ExpendDollar == null)
            {
                return;
            }
            switch (arg1)
            {
                case ShopGType.Ads:
                    SetImageColor();
                    ExpendDollar.SetActiveDetectSelf(false);
                    FreeContent.SetActiveDetectSelf(true);
                    TaskUIManager.Instance.DiamondAdsButton = BuyButton;
                    break;
                // Dollar offers do not recolor here, so their button color is set only when
                // PromotionTypeChanged calls SetImageColor.
                case ShopGType.Dollar:
                    ExpendDollar.SetActiveDetectSelf(true);
                    FreeContent.SetActiveDetectSelf(false);
                    break;
            }
	    }


	    public override void AfterBind()
	    {
	        base.AfterBind();
            this.BindTextToProperty(CurrentExpendText, DiamondGoodsItem.ExpendMoneyTextShowProperty);
            // The normal count is shown as a plain number, while WhenExtraGetCountPropertyChanged
            // adds a plus sign, so 50 shows as "+50".
            DiamondGoodsItem.NormalGetCountProperty.Subscribe(count =>
            {
                NormalCountText.text = count.ToString();
            });
            DiamondGoodsItem.ExtraGetCountProperty.Subscribe(WhenExtraGetCountPropertyChanged);
	    }

        public void WhenExtraGetCountPropertyChanged(int count)
        {
            ExtraText.text = $"+{count}";
        }

	    public override void Bind()
	    {
	        base.Bind();
	        // The paths are relative to this item; if a child is renamed, FindChild returns null
	        // and the next .gameObject or GetComponent call throws.
	        RightTop = transform.FindChild("BuyButton/RightTop").gameObject;
	        NormalExpendText = RightTop.transform.FindChild("Text").GetComponent<Text>();
	        CurrentExpendText = transform.FindChild("BuyButton/ExpendDollar/Text").GetComponent<Text>();
	        ExpendDollar = transform.FindChild("BuyButton/ExpendDollar").gameObject;
            FreeContent = transform.FindChild("BuyButton/FreeContent").gameObject;
            // Free content starts hidden until ExpendGTypeChanged reports an ads offer.
            FreeContent.SetActive(false);
	        LimitedTimeText = transform.FindChild("LinitedTimeImage/Text").GetComponent<Text>();
	        Limited = transform.FindChild("LinitedTimeImage").gameObject;
            GoodsImage = transform.FindChild("Image").GetComponent<Image>();
            Extra = transform.FindChild("ExtraImage").gameObject;
            ExtraText = transform.FindChild("ExtraImage/Text").GetComponent<Text>();
            NormalCountText = transform.FindChild("Image/BuyText").GetComponent<Text>();
	        HotImage = transform.FindChild("HotImage").gameObject;
            BuyButton = transform.FindChild("BuyButton").GetComponent<Button>();
	        this.BindButtonToHandler(BuyButton, () =>
	        {
                // The button is disabled at once and re-enabled by a two-second UniRx timer, so
                // repeat taps in that window send no further buy command.
                BuyButton.enabled = false;
                Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe(_ => BuyButton.enabled = true);
	            DiamondGoodsItem.BuyShopGoodsCmd.OnNext(new BuyShopGoodsCmdCommand());
	            MasterAudio.PlaySound("NormalButton");
	        });
	        var loadingProgress = BuyButton.transform.FindChild("FreeContent/LoadingProgress").gameObject;
	        var adsImage = BuyButton.transform.FindChild("FreeContent/Image").gameObject;
	        // While an ad is pending, the loading progress shows and the ad image hides; the
	        // reverse holds otherwise.
	        DiamondGoodsItem.IsWaitingAds.Subscribe(b =>
	        {
	            loadingProgress.SetActiveDetectSelf(b);
	            adsImage.SetActiveDetectSelf(!b);
	        });

        }

	    

	    public override void InitShopGoodsCmdExecuted(InitShopGoodsCmdCommand command)
	    {
	        base.InitShopGoodsCmdExecuted(command);
	    }

	    public override void BuyCallBackCmdExecuted(BuyCallBackCmdCommand command)
	    {
	        base.BuyCallBackCmdExecuted(command);
	        // Only a true argument triggers the refresh; false does nothing beyond the base
	        // handler.
	        if (command.Argument)
	        {

	            var shopScreen =
	                MenuService.Instance.GetMenuScreenViewModel(typeof (ShopScreenViewModel)) as ShopScreenViewModel;
	            if (shopScreen.IsActive)
	            {
	                // The effect count is GetEffectLevel times 3, so level 2 gives 6. The sound
	                // name uses GoodsId plus 1, so GoodsId 0 plays "DiamondAdded_1". The refresh
	                // is published only in the callback that FlyCEffectManager is handed.
	                FlyCEffectManager.Instance.GetExtraCFlayEffect(FlyObjectType.CD, DiamondGoodsItem.GetEffectLevel*3,
	                    this.GoodsImage.transform, 0.5f,
	                    () =>
	                    {
	                        MasterAudio.PlaySound("DiamondAdded_" + (this.DiamondGoodsItem.GoodsId + 1));
	                        Publish(new RefreshMainScreenCTypeCommand()
	                        {
	                            Type = RefreshMainScreenType.CD,
	                            IsNeedAnim = true
	                        });
	                    });
	            }
	            else
	            {
	                // With the shop screen inactive, the refresh is published at once with no
	                // effect.
	                Publish(new RefreshMainScreenCTypeCommand()
	                {
	                    Type = RefreshMainScreenType.CD,
	                    IsNeedAnim = true
	                });
	            }
	        }
	    }

	    public override void GoodsShowIndexChanged(int arg1)
	    {
	        // The RectTransform is looked up once and cached; if there is none, the position is
	        // left unchanged.
	        if (rectTransform == null)
	        {
	            rectTransform = transform.GetComponent<RectTransform>();
	            if (rectTransform == null)
	            {
	                return;
	            }
	        }
            // Items are laid out horizontally 312 units apart, so index 3 sits at x 936.
            rectTransform.anchoredPosition3D = new Vector3(312 * arg1,0,0);
	    }
	}
}
