/*
 * Drives one gift-box entry in the shop. It shows the price and pay type, builds a child entry for
 * each gift, folds and unfolds those entries, and plays fly effects after a successful purchase.
 * Bind finds the child objects and wires the buttons. GiftArrayChanged then fills GiftItemContent,
 * and ItemAnimators and FlyFromArray are filled in the same order as the gifts. Unfolding scrolls
 * the parent row and turns off CanReceiveEvent on the shop screen. The tween's completion turns it
 * back on, unless IsShowBuyEffect is set; in that case ShowBuySuccess turns it back on when it
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using DG.Tweening;
using I2.Loc;
using Newtonsoft.Json.Linq;
using RenleDor.AEX;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Attributes;
using System.Collections;
using UniRx;
using Camera = UnityEngine.Camera;
using Random = UnityEngine.Random;
using Object = System.Object;


namespace RenleDor.AEX
{
	public class GiftBoxGoodsItemView : GiftBoxGoodsItemViewBase {
        /// <summary>
        /// Loaded from the asset bundle in Bind and cloned once per gift in GiftArrayChanged.
        /// </summary>
        public GameObject GiftItemPrefab;
	    public Transform GiftItemContent;
	    public GameObject RightTop;
	    public Text NormalExpendText;
	    public Text CurrentExpendText;
	    public GameObject Limited;
        public GameObject Extra;
	    public Text ExtraText;
	    public Button BuyButton;
	    public Image GoodsImage;
	    public Button UnfoldButton;
	    public Button foldButton;

        /// <summary>
        /// Animator parameter hashes, so that SetBool and SetTrigger calls pass ints instead of
        /// strings.
        /// </summary>
        public int Animator_PlayOut = Animator.StringToHash("PlayOut");
        public int Animator_Scale = Animator.StringToHash("Scale");
        public int Animator_UnScale = Animator.StringToHash("UnScale");
	    /// <summary>
	    /// Starts folded. The unfold handler clears it, while the fold handler and ItemFold set it.
	    /// BuyCallBackCmdExecuted reads it to decide whether to unfold before playing effects.
	    /// </summary>
	    public bool IsFoldState = true;
	    private Animator animator;
	    /// <summary>
	    /// One animator per gift entry, at the same index as the entry's child under
	    /// GiftItemContent. The array is allocated in GiftArrayChanged.
	    /// </summary>
	    private Animator[] ItemAnimators;
	    
	    /// <summary>
	    /// The image transform inside each gift entry where its fly effect starts. ShowBuySuccess
	    /// reads it using the gift's index in GiftArray.
	    /// </summary>
	    private List<Transform> FlyFromArray = new List<Transform>();
        private Text GiftNameText;
	    /// <summary>
	    /// Set by a successful buy callback and cleared when ShowBuySuccess finishes. While it is
	    /// set, LockContentWhenUnfold does not turn shop events back on.
	    /// </summary>
	    private bool IsShowBuyEffect;
	    /// <summary>
	    /// For Dollar, the image under BuyButton is shown and the price text moves to x 28.5 to
	    /// make room. For any other type, the image is hidden and the text sits at x 0. The y
	    /// position stays 3.5 in both cases.
	    /// </summary>
	    public void ChangePayType( ShopGType type )
	    {
            if(type == ShopGType.Dollar)
            {
                BuyButton.transform.FindChild("Image").gameObject.SetActive(true);
                CurrentExpendText.GetComponent<RectTransform>().anchoredPosition = new Vector2(28.5f, 3.5f);
            }
            else
            {
                BuyButton.transform.FindChild("Image").gameObject.SetActive(false);
                CurrentExpendText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 3.5f);
            }
        }

	    protected override void InitializeViewModel(ViewModel model)
	    {
	        base.InitializeViewModel(model);
	    }

        /// <summary>
        /// Unfold clears PlayOut, waits 0.2 s, then scales the entries up 0.1 s apart, so three
        /// gifts appear at 0.2, 0.3 and 0.4 s. Fold sets PlayOut 0.1 s apart, clears Scale on the
        /// view's own animator, waits 0.2 s and then shrinks every entry. With three gifts, the
        /// shrink happens at 0.5 s.
        /// </summary>
        IEnumerator ScaleItem(bool isUnFold)
        {
            if (isUnFold)
            {
                for (int i = 0; i < GiftItemContent.childCount; i++)
                {
                    // Only animators that Unity reports as initialized get a parameter set; the
                    // others are skipped.
                    if (ItemAnimators[i].isInitialized)
                    {
                        ItemAnimators[i].enabled = true;
                        ItemAnimators[i].SetBool(Animator_PlayOut,false);
                    }
                }
                yield return new WaitForSeconds(0.2f);
                for (int i = 0; i < GiftItemContent.childCount; i++)
                {
                    GiftItemContent.GetChild(i).localScale = Vector3.one;
                    yield return new WaitForSeconds(0.1f);
                }
            }
            else
            {
                for (int i = 0; i < GiftItemContent.childCount; i++)
                {
                    if (ItemAnimators[i].isInitialized)
                    {
                        ItemAnimators[i].enabled = true;
                        ItemAnimators[i].SetBool(Animator_PlayOut, true);
                    }
               
                    yield return new WaitForSeconds(0.1f);
                }
                // The panel starts shrinking only after every entry has started playing out.
                animator.SetAnimatorBoolWithEnable(Animator_Scale, false, true);
                yield return new WaitForSeconds(0.2f);
                for (int i = 0; i < GiftItemContent.childCount; i++)
                {
                    GiftItemContent.GetChild(i).localScale = Vector3.zero;
                }

            }
        }

	    public override void AfterBind()
	    {
	        base.AfterBind();
            // The two price texts follow the view-model's display-text properties, and every
            // pay-type value pushed through the subscription reruns ChangePayType.
            this.BindTextToProperty(CurrentExpendText, GiftBoxGoodsItem.ExpendMoneyTextShowProperty);
            this.BindTextToProperty(NormalExpendText, GiftBoxGoodsItem.OldExpendMoneyTextShowProperty);
            GiftBoxGoodsItem.ExpendGTypeProperty.Subscribe(ChangePayType);
        }

	    private void OnGiftNameChanged(string name)
	    {

	    }

	    /// <summary>
	    /// Folds at once without the coroutine. It clears PlayOut, zeroes every entry's scale,
	    /// clears Scale and fires UnScale on the view animator. The shop calls it when its goods
	    /// are re-initialized.
	    /// </summary>
	    public void ItemFold()
        {
            for (int i = 0; i < GiftItemContent.childCount; i++)
            {
                if (ItemAnimators[i].isInitialized)
                {
                    ItemAnimators[i].SetBool(Animator_PlayOut,false);
                }
                GiftItemContent.GetChild(i).localScale = Vector3.zero;
            }
            animator.SetAnimatorBoolWithEnable(Animator_Scale, false, true);
            animator.SetAnimatorTriggerWithEnable(Animator_UnScale, true);

            IsFoldState = true;
        }


        public override void Bind()
	    {
	        base.Bind();
	        // Bind looks up each child by a fixed hierarchy path and overwrites any inspector
	        // value. Each path must exist in the prefab, because FindChild returns null and the
	        // chained call then fails.
	        animator = transform.GetComponent<Animator>();
	        RightTop = transform.FindChild("BuyButton/RightTop").gameObject;
	        NormalExpendText = RightTop.transform.FindChild("Text").GetComponent<Text>();
	        CurrentExpendText = transform.FindChild("BuyButton/Text").GetComponent<Text>();
	        LimitedTimeText = transform.FindChild("LinitedTimeImage/Text").GetComponent<Text>();
	        Limited = transform.FindChild("LinitedTimeImage").gameObject;
            GoodsImage = transform.FindChild("Image").GetComponent<Image>();
	        HotImage = transform.FindChild("HotImage").gameObject;
            BuyButton = transform.FindChild("BuyButton").GetComponent<Button>();

	        GiftItemContent = transform.FindChild("Content");
            GiftNameText = transform.FindChild("Image/Text").GetComponent<Text>();
            GiftNameText.AddLocalize();

            GiftItemPrefab = AssetBundleManager.GetAssetByType("guicanvas", "GiftItem", typeof(GameObject), "Artworks") as GameObject;
	        UnfoldButton = transform.GetComponent<Button>();
	        foldButton = transform.FindChild("BackButoon").GetComponent<Button>();
            // Any text whose content contains "LOC_" gets a Localize component with "LOC_FONT" as
            // its secondary term.
            var texts = transform.GetComponentsInChildren<Text>();
            for (var j = 0; j < texts.Count(); j++)
            {
                var text = texts[j];
                if (text.text.Contains("LOC_"))
                {
                    var localize = text.gameObject.AddComponent<Localize>();
                    localize.SecondaryTerm = "LOC_FONT";
                }
            }

	        // Unfold blocks shop-screen events, marks the view as unfolded, scales in the entries,
	        // scrolls the parent row and sets Scale. Events come back in LockContentWhenUnfold's
	        // OnComplete.
	        this.BindButtonToHandler(UnfoldButton, () =>
	        {
                MasterAudio.PlaySound("SwitchButton");
	            MenuService.Instance.GetMenuScreenViewModel(typeof (ShopScreenViewModel)).CanReceiveEvent = false;
	            IsFoldState = false;

	            StartCoroutine(ScaleItem(true));

	            LockContentWhenUnfold();

	            animator.SetAnimatorBoolWithEnable(Animator_Scale, true, true);


            });

	        // Fold leaves CanReceiveEvent untouched and only runs the fold half of ScaleItem.
	        this.BindButtonToHandler(foldButton, () =>
	        {
                IsFoldState = true;
	            MasterAudio.PlaySound("SwitchButton");
	            StartCoroutine(ScaleItem(false));
	            
	        });


	        // After sending the buy command, the button stays disabled for one second, so repeat
	        // taps in that time send nothing.
	        this.BindButtonToHandler(BuyButton, () =>
	        {
                MasterAudio.PlaySound("NormalButton");
	            GiftBoxGoodsItem.BuyShopGoodsCmd.OnNext(new BuyShopGoodsCmdCommand());
	            BuyButton.interactable = false;
                Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>BuyButton.interactable = true);
	        });

	        GiftBoxGoodsItem.GiftName.SubscribeToText(GiftNameText);
	    }

	    /// <summary>
	    /// A one-second tween moves val from 0 toward 1. Each update, val also grows by the frame
	    /// time, and the parent row's x is lerped toward a target with val as the factor. The
	    /// parent's y is fixed at -73. The target depends on where this view sits among its
	    /// siblings.
	    /// </summary>
	    private void LockContentWhenUnfold()
	    {
	        float val = 0;
	        DOTween.To(() => val, b => val = b, 1, 1).OnUpdate(() =>
	        {
	            // Last sibling: the target x is -(parent width - 924). For example, a parent 2000
	            // wide gives a target of -1076.
	            if (transform.GetSiblingIndex() == transform.parent.childCount - 1)
	            {
	                val += Time.deltaTime;

	                transform.parent.rectTransform().anchoredPosition3D = new Vector3(Mathf.Lerp(
	                        transform.parent.rectTransform().anchoredPosition.x,
	                        -(transform.parent.rectTransform().sizeDelta.x - 924), val),
	                    -73, 0);
	            }
	            else if (transform.GetSiblingIndex() == 0)
	            {
	                // First sibling: the target x is 0.
	                val += Time.deltaTime;

	                transform.parent.rectTransform().anchoredPosition3D = new Vector3(Mathf.Lerp(
	                        transform.parent.rectTransform().anchoredPosition.x,
	                        0,
                            val),
	                    -73, 0);
	            }
	            else
	            {
	                // Any other sibling: the target x is 463 - (own x + half own width). For
	                // example, own x 600 and width 300 give 463 - 750 = -287.
	                val += Time.deltaTime;

	                transform.parent.rectTransform().anchoredPosition3D = new Vector3(Mathf.Lerp(
	                        transform.parent.rectTransform().anchoredPosition.x,
	                        463 - (transform.rectTransform().anchoredPosition.x + transform.rectTransform().sizeDelta.x/2),
                            val),
	                    -73, 0);
	            }
	        }).OnComplete(() =>
	        {
	            // When a purchase effect is pending, ShowBuySuccess turns events back on instead,
	            // once its effects are done.
	            if (!IsShowBuyEffect)
	            {
	                MenuService.Instance.GetMenuScreenViewModel(typeof (ShopScreenViewModel)).CanReceiveEvent = true;
	            }
	        });
	    }

	    /// <summary>
	    /// Picks a prefab for the ids "ticket", "infinite", "explorer" and "physics". It places the
	    /// clone under the given transform with unit scale at local zero.
	    /// </summary>
	    private void FromGiftNameAddImage(Transform position, Treasure treasure)
	    {
	        GameObject ResPath = null;
	        switch (treasure.id)
	        {
	            case "ticket":
	                ResPath =
	                    AssetBundleManager.GetAssetByType("guicanvas", "GiftItemPrefabs_Ticket", typeof(GameObject), "Artworks") as GameObject;
	                break;
	            case "infinite":
	                ResPath =
	                    AssetBundleManager.GetAssetByType("guicanvas", "GiftItemPrefabs_InfiniteLives", typeof(GameObject), "Artworks") as GameObject;
	                break;
	            case "explorer":
	                ResPath = AssetBundleManager.GetAssetByType("guicanvas", "GiftItemPrefabs_Tower", typeof(GameObject), "Artworks") as GameObject;
	                break;
	            case "physics":
	                ResPath =
	                    AssetBundleManager.GetAssetByType("guicanvas", "GiftItemPrefabs_Heart", typeof(GameObject), "Artworks") as GameObject;
                    break;
	        }
	        GameObject clone =  MonoBehaviour.Instantiate(ResPath, position) as GameObject;
            clone.transform.localScale = Vector3.one;
            clone.transform.localPosition = Vector3.zero;
	    }

	    
        /// <summary>
        /// Maps a gift id to a localization term. Fragment ids and ids not listed return an empty
        /// string.
        /// </summary>
        private string GetTypeText( string id )
	    {
	        string Name = id;
	        switch (Name)
	        {
	            case "ticket": //门票
	                return "SG_Ticket";
	            case "ticket_frag":
	                return string.Empty;
	            case "infinite":
	                return "SG_Unlimited Lives";
	            case "infinite_frag":
	                return string.Empty;
	            case "explorer": //探险家信标
	                return "SG_Explore Beacon";
	            case "explorer_frag":
	                return string.Empty;
				case "diamond":
					return "SG_Diamond";
				case "physics":
					return "SG_Live";
				case "skin":
					return "SG_SnailShell";

            }
	        return string.Empty;
	    }

	    /// <summary>
	    /// Builds one entry per treasure, stacked with 63 units between them and centred on y 0 by
	    /// y = 31.5*(n-1) - 63*i. With three gifts, the y values are 63, 0 and -63. A null list
	    /// leaves the existing entries and arrays unchanged.
	    /// </summary>
	    public override void GiftArrayChanged(List<Treasure> arg1)
	    {
	        if (arg1 != null)
	        {
	            ItemAnimators = new Animator[arg1.Count];
	        }
	        if (arg1 != null)
	        {
	            for (int i = 0; i < arg1.Count; i++)
	            {
	                var item = GameObject.Instantiate(GiftItemPrefab);
	                Transform position = item.transform.FindChild("Content/Image");
	                // Appended in gift order, so ShowBuySuccess can index it the same way it
	                // indexes GiftArray.
	                FlyFromArray.Add(position);
	                FromGiftNameAddImage(position, arg1[i]);
	                // A skin's label is localized using the "name" term from SkinDic for its
	                // skin_id. Every other gift shows its count as plain text.
	                if (arg1[i].id == "skin")
	                {
	                    var token = GiftBoxGoodsItem.DataService.GeneralInfo.SkinDic[arg1[i].skin_id];
	                    var text = item.transform.FindChild("Content/Text").GetComponent<Text>();
	                    var local = text.gameObject.AddComponent<Localize>();
	                    local.Term = token["name"].Value<string>();
                        local.SecondaryTerm = "LOC_FONT";
	                }
	                else
	                {
	                    item.transform.FindChild("Content/Text").GetComponent<Text>().text = arg1[i].count.ToString();
	                }
                    item.transform.SetParent(GiftItemContent);
	                item.transform.rectTransform().anchoredPosition3D = new Vector3(0,
	                    31.5f*(arg1.Count - 1) - 63*i, 0);
	                ItemAnimators[i] = item.GetComponent<Animator>();
	            }
	        }
	    }

	    /// <summary>
	    /// Returns early while Limited is still null. Value 0 hides both badges and uses one button
	    /// colour. Value 1 shows only Limited, and -1 shows Limited and RightTop, both with a
	    /// second colour. Any other value changes nothing.
	    /// </summary>
	    public override void PromotionTypeChanged(int arg1)
	    {
	        base.PromotionTypeChanged(arg1);
	        if (Limited == null)
	        {
	            return;
	        }
            // The switch reads PromotionType from the view-model rather than using arg1.
            switch (GiftBoxGoodsItem.PromotionType)
            {
                case 0:
                    if (Limited.activeSelf)
                    {
                        Limited.SetActive(false);
                    }
                    if (RightTop.activeSelf)
                    {
                        RightTop.SetActive(false);
                    }
                    BuyButton.transform.GetComponent<Image>().color = new Color32(224, 49, 92, 255);
                        break;
                case 1:
                    if (!Limited.activeSelf)
                    {
                        Limited.SetActive(true);
                    }
                    if (RightTop.activeSelf)
                    {
                        RightTop.SetActive(false);
                    }
                    BuyButton.transform.GetComponent<Image>().color = new Color32(160, 7, 255, 255);
                    break;
                case -1:
                    if (!Limited.activeSelf)
                    {
                        Limited.SetActive(true);
                    }
                    if (!RightTop.activeSelf)
                    {
                        RightTop.SetActive(true);
                    }
                    BuyButton.transform.GetComponent<Image>().color = new Color32(160, 7, 255, 255);
                    break;
            }
        }

	    public override void InitShopGoodsCmdExecuted(InitShopGoodsCmdCommand command)
	    {
	        base.InitShopGoodsCmdExecuted(command);
	        ItemFold();
	    }

	    private void FlyProp(GameObject prop, int count, Transform from, Transform to)
	    {
        }

	    /// <summary>
	    /// Gives the fly-effect type for a gift id. Any id not listed falls back to Ticket.
	    /// </summary>
	    private FlyObjectType FromGiftNameAndIdToFlyType(string id)
	    {
	        switch (id)
	        {
	            case "ticket":
	                return FlyObjectType.Ticket;
	            case "infinite":
	                return FlyObjectType.HeartProp;
	            case "explorer":
	                return FlyObjectType.Tower;
	            case "physics":
	                return FlyObjectType.CP;
	        }
	        return FlyObjectType.Ticket;
        }

	    /// <summary>
	    /// For each gift, it spawns GetEffectLevel*5 fly objects from that gift's entry. When they
	    /// arrive, the main screen is refreshed for that type. Gifts are 1.3 s apart, so with two
	    /// gifts, events are re-enabled at 2.6 s.
	    /// </summary>
	    private IEnumerator ShowBuySuccess()
	    {
	        var shopScreen = MenuService.Instance.GetMenuScreenViewModel(typeof (ShopScreenViewModel)) as ShopScreenViewModel;
	        for (int i = 0; i < GiftBoxGoodsItem.GiftArray.Count; i++)
	        {
	            var Type = FromGiftNameAndIdToFlyType(GiftBoxGoodsItem.GiftArray[i].id);
	            FlyCEffectManager.Instance.GetExtraCFlayEffect(Type, GiftBoxGoodsItem.GetEffectLevel * 5,
	                FlyFromArray[i], 0.3f, () => { MenuService.Instance.RefreshMainScreenDataAndPlayAnim(Type, 0d, true); });
	            yield return new WaitForSeconds(1.3f);
	        }
	        shopScreen.CanReceiveEvent = true;
	        IsShowBuyEffect = false;
	        yield return null;
	    }

	    /// <summary>
	    /// A true argument marks an effect as pending. If the view is folded, it clicks unfold,
	    /// which starts the scroll and scale-in, and starts the effects 0.4 s later. If it is
	    /// already unfolded, the effects start at once. A false argument does nothing beyond the
	    /// base call.
	    /// </summary>
	    public override void BuyCallBackCmdExecuted(BuyCallBackCmdCommand command)
	    {
	        base.BuyCallBackCmdExecuted(command);
	        if (command.Argument)
	        {
	            IsShowBuyEffect = true;
	            if (IsFoldState)
	            {
	                var shopScreen = MenuService.Instance.GetMenuScreenViewModel(typeof (ShopScreenViewModel)) as ShopScreenViewModel;
	                UnfoldButton.onClick.Invoke();
	                // This repeats the block the unfold handler already set, so shop events stay
	                // off until ShowBuySuccess ends.
	                shopScreen.CanReceiveEvent = false;
	                Observable.Timer(TimeSpan.FromSeconds(0.4)).Subscribe(_ => { StartCoroutine(ShowBuySuccess()); });
	            }
	            else
	            {
	                StartCoroutine(ShowBuySuccess());
	            }
	        }
	    }
	    /// <summary>
	    /// The sibling order follows the view-model's show index, and LockContentWhenUnfold reads
	    /// that order to choose where to scroll.
	    /// </summary>
	    public override void GoodsShowIndexChanged(int arg1)
	    {
	        base.GoodsShowIndexChanged(arg1);
	        transform.SetSiblingIndex(arg1);
	    }
	}
}
