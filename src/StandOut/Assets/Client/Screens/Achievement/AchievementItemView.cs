/*
 * Drives one achievement entry in a uFrame MVVM list. Bind finds the child UI objects by fixed
 * paths, adds I2 Localize components, wires the claim button and subscribes to language changes,
 * and AfterBind then runs the view model's init command. The property-change overrides react to
 * the view model: they update the progress text and fill, the formatted description, the level
 * sprite, and the pooled award icons, and CanGetAward together with AwardLevel picks one of three
 * visual states. Most handlers return at once while the UI field they check is still null.
 */
using System;
using PathologicalGames;
using uFrame.MVVM.Bindings;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using UnityEngine.UI;


namespace RenleDor.AEX
{
    public class AchievementItemView : AchievementItemViewBase
    {
        /// <summary>
        /// 奖杯获得状态
        /// </summary>
        public enum AchievementState
        {
            Normal,
            Complete,
            TotalComplete
        }

        //奖励结算资源相关
        public GameObject AwardPrefab;
        /// <summary>
        /// Assigned in Bind from the "FlyUIPool" pool; award items and their icons are spawned from
        /// it and despawned back into it.
        /// </summary>
        public SpawnPool spawnPool;
        public Transform AwardContent;
        public Sprite cdSprite;
        public Sprite cpSprite;
        /// <summary>
        /// Holds the award item transforms spawned by AwardListChanged, so ClearAwarList can
        /// despawn them before the next list is built.
        /// </summary>
        [SerializeField]
        List<Transform> AwardList=new List<Transform>();

        public UnityEngine.UI.Text CurrentCountText;
        public UnityEngine.UI.Image Fill;

        public UnityEngine.UI.Text TitleText;
        public UnityEngine.UI.Text DescribeText;
        public UnityEngine.UI.Image AchievementLevelImages;

        public UnityEngine.UI.Button GetAwardButton;
        public Animator AchieveAnim;

        public GameObject ProgessComplete;
        public GameObject SliderMask;
        public GameObject CompleteText;
        public GameObject ClickText;
        public Image BGImage;
        public GameObject ClickToCollect;
        /// <summary>
        /// These three texts are cached in Bind. The Set*Text helpers write into them, so those
        /// helpers must not run before Bind.
        /// </summary>
        private Text pCompleteText;
        private Text OnClickText;
        private Text AchivementCompleteText;
        /// <summary>
        /// 设置整体进行状态
        /// </summary>
        /// <param name="state"></param>
        public void ChangeState(AchievementState state)
        {
            // Normal shows the awards, fill and count, and hides the mask and prompts. Complete
            // keeps the awards and fill, hides the count, and shows the tap-to-claim prompt and
            // the progress-complete text. TotalComplete hides the awards, fill and count, and
            // shows the mask and the completion text. Any other value changes nothing.
            switch (state)
            {
                case AchievementState.Normal:
                    BGImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "AchievementPanel-TotalCompleteBG", typeof(Sprite)) as Sprite;
                    AwardContent.gameObject.SetActive(true);
                    DescribeText.color = new Color32(113, 141, 166, 255);
                    TitleText.color = new Color32(113, 141, 166, 255);
                    SliderMask.SetActive(false);
                    ClickToCollect.SetActive(false);
                    CompleteText.SetActive(false);
                    Fill.gameObject.SetActive(true);
                    CurrentCountText.gameObject.SetActive(true);
                    ProgessComplete.gameObject.SetActive(false);
                    break;
                case AchievementState.Complete:
                    BGImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "AchievementPanel-CompleteBG", typeof(Sprite)) as Sprite;
                    DescribeText.color = new Color32(139, 140, 141, 255);
                    TitleText.color = new Color32(105, 95, 10, 255);
                    AwardContent.gameObject.SetActive(true);
                    SliderMask.SetActive(false);
                    ClickToCollect.SetActive(true);
                    CompleteText.SetActive(false);
                    Fill.gameObject.SetActive(true);
                    CurrentCountText.gameObject.SetActive(false);
                    ProgessComplete.gameObject.SetActive(true); 
                    break;
                case AchievementState.TotalComplete:
                    BGImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "AchievementPanel-CompleteBG", typeof(Sprite)) as Sprite;
                    DescribeText.color = new Color32(139, 140, 141, 255);
                    TitleText.color = new Color32(105, 95, 10, 255);
                    AwardContent.gameObject.SetActive(false);
                    SliderMask.SetActive(true);
                    ClickToCollect.SetActive(false);
                    CompleteText.SetActive(true);
                    Fill.gameObject.SetActive(false);
                    CurrentCountText.gameObject.SetActive(false);
                    ProgessComplete.gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// arg1 is ignored: SetTitleText reads AchievementItem.Title again and uses it as a
        /// localization term.
        /// </summary>
        public override void TitleChanged(string arg1)
        {
            if (TitleText == null)
                return;

            SetTitleText();
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        /// <summary>
        /// Works on a copy of the view model's award list. Each award keyed "CD" or "CP" starts a
        /// fly effect of its type with the fixed arguments 5 and 0.5f, anchored at AwardContent,
        /// and plays a sound when it ends. Awards with any other key get no effect.
        /// </summary>
        public void FlyAward()
        {
            List<Award> allAward = AchievementItem.AwardList.ToList();
            for (int i = 0; i < allAward.Count; i++)
            {
                if (allAward[i].key == "CD")
                {
                    FlyCEffectManager.Instance.GetExtraCFlayEffect(FlyObjectType.CD, 5, AwardContent, 0.5f, () =>
                    {
                        DarkTonic.MasterAudio.MasterAudio.PlaySound("DiamondAdded_2");
                    });
                }
                else if (allAward[i].key == "CP")
                {
                    FlyCEffectManager.Instance.GetExtraCFlayEffect(FlyObjectType.CP, 5, AwardContent, 0.5f, () =>
                    {
                        DarkTonic.MasterAudio.MasterAudio.PlaySound("DiamondAdded_2");
                    });
                }
            }
        }

        private void SetAchivementCompleteText()
        {
            AchivementCompleteText.text = ScriptLocalization.Get("LOC_AchievementComplete");
        }
        private void SetClickText()
        {
            OnClickText.text = ScriptLocalization.Get("LOC_TapToClaim");
        }
        private void SetProgressCompleteText()
        {
            pCompleteText.text = ScriptLocalization.Get("LOC_ProgressComplete");
        }
        /// <summary>
        /// The Title value is a localization term, not display text, so it is looked up again on
        /// every language change.
        /// </summary>
        private void SetTitleText()
        {
            TitleText.text = ScriptLocalization.Get(AchievementItem.Title);
        }

        /// <summary>
        /// base.Bind runs first. After that every UI reference is found by a fixed child path. If a
        /// path is missing, FindChild returns null and the next .gameObject or GetComponent call
        /// throws, so the prefab hierarchy must match these paths.
        /// </summary>
        public override void Bind() 
        {
            base.Bind();

            SliderMask = transform.FindChild("AchievementItem/Image").gameObject;
            CompleteText = transform.FindChild("AchievementItem/CompleteText").gameObject;
            Text achivementText = CompleteText.GetComponent<Text>();
            AchivementCompleteText = achivementText;
            // A Localize component with LOC_FONT as its secondary term is added only when the
            // prefab text still holds a "LOC_" term. The same check repeats for each localized
            // text below.
            if (achivementText.text.Contains("LOC_"))
            {
                Localize localizeC = achivementText.gameObject.AddComponent<Localize>();
                localizeC.SecondaryTerm = "LOC_FONT";

            }
            ClickToCollect = transform.FindChild("AchievementItem/ClickToCollect").gameObject;
            ClickText = transform.FindChild("AchievementItem/ClickToCollect/Text").gameObject;
            Text clickTxt = ClickText.GetComponent<Text>();
            OnClickText = clickTxt;
            if (clickTxt.text.Contains("LOC_"))
            {
                Localize localizeC = clickTxt.gameObject.AddComponent<Localize>();
                localizeC.SecondaryTerm = "LOC_FONT";

            }
            ProgessComplete = transform.FindChild("ProgressCompleteText").gameObject;
            Text pComplete = ProgessComplete.GetComponent<Text>();
            pCompleteText = pComplete;
            if (pComplete.text.Contains("LOC_"))
            {
                Localize localizeC = pComplete.gameObject.AddComponent<Localize>();
                localizeC.SecondaryTerm = "LOC_FONT";

            }
            BGImage = transform.FindChild("AchievementItem").GetComponent<UnityEngine.UI.Image>();

            // Indexing PoolManager.Pools throws if no pool named "FlyUIPool" exists when Bind
            // runs.
            spawnPool = PoolManager.Pools["FlyUIPool"];
            AwardPrefab = AssetBundleManager.GetAssetByType("guicanvas", "AwardItem", typeof(GameObject), "Artworks") as GameObject;
            //获取对应展示内容
            AwardContent = transform.FindChild("AchievementItem/AwardList");

            Fill = transform.FindChild("ProgressSlider/Fill").GetComponent<UnityEngine.UI.Image>();

            CurrentCountText = transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>();

            TitleText = transform.FindChild("AchievementItem/AchieveName").GetComponent<UnityEngine.UI.Text>();
            if (TitleText.text.Contains("LOC_"))
            {
                Localize localize = TitleText.gameObject.AddComponent<Localize>();
                localize.SecondaryTerm = "LOC_FONT";
            }
            DescribeText = transform.FindChild("AchievementItem/DescribeTest").GetComponent<UnityEngine.UI.Text>();
            // DescribeText gets a Localize component either way. Only when its text holds a "LOC_"
            // term does that component also get a callback whose target is this view.
            if (DescribeText.text.Contains("LOC_"))
            {
                Localize localize = DescribeText.gameObject.AddComponent<Localize>();
                localize.SecondaryTerm = "LOC_FONT";
                //将回调关联到Localize组件的LocalizeCallBack上
                EventCallback callback = new EventCallback () ;
                callback.Target = this;
                localize.LocalizeCallBack = callback;
            }
            else
            {
                Localize localize = DescribeText.gameObject.AddComponent<Localize>();
                localize.SecondaryTerm = "LOC_FONT";
            }
            TitleText.AddLocalize();
            AchievementLevelImages = transform.FindChild("AchievementItem/AchievementLevelImage").GetComponent<UnityEngine.UI.Image>();
            GetAwardButton = transform.FindChild("AchievementItem").GetComponent<UnityEngine.UI.Button>();

            AchieveAnim = transform.GetComponent<UnityEngine.Animator>();
            
            // On a click, the GetAwardCommand is sent to the view model first and the fly effects
            // start afterwards.
            this.BindButtonToHandler(this.GetAwardButton, () => {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");

                this.AchievementItem.GetAward.OnNext(new GetAwardCommand());
                FlyAward();             
            });

            // Fills the three cached texts once at bind time. OnLangeuageChanged repeats this
            // whenever MenuService raises its language event.
            SetAchivementCompleteText();
            SetProgressCompleteText();
            SetClickText();
            MenuService.Instance.ChangeLanguageEvent += OnLangeuageChanged;

        }

        protected override void PreBind()
        {
            base.PreBind();


            // Set in PreBind, before the bindings exist, so they apply to the CurrentCount, Title
            // and Describe bindings created later.
            _CurrentCountOnlyWhenChanged = true;
            _TitleOnlyWhenChanged = true;
            _DescribeOnlyWhenChanged = true;
        }

        public override void AfterBind()
        {
            base.AfterBind();

            // Runs the init command only after Bind has found all UI references, so the change
            // handlers it sets off can reach their fields.
            this.AchievementItem.ExecuteInitAchievementItemCmd();
        }


        /// <summary>
        /// The guard checks Fill, but only the description is updated. arg1 is ignored in favour of
        /// AchievementItem.TotalCount.
        /// </summary>
        public override void TotalCountChanged(int arg1)
        {
            if (this.Fill == null)
                return;
           SetDescribeText();

        }

        private void SetDescribeText()
        {
            // The Describe term's translation is a format string. For example, "Win {0} games"
            // with TotalCount 10 becomes "Win 10 games".
            DescribeText.text = string.Format(ScriptLocalization.Get(AchievementItem.Describe), AchievementItem.TotalCount);
        }
        /// <summary>
        /// Re-applies all five localized strings, since each one is built from a term plus the
        /// current language.
        /// </summary>
        public void OnLangeuageChanged()
        {

            SetDescribeText();
            SetAchivementCompleteText();
            SetProgressCompleteText();
            SetClickText();
            SetTitleText();
        }
        public void OnModifyDescribeText()
        {
            // Works on the static Localize.MainTranslation and does nothing when it is null or
            // empty.
            if (string.IsNullOrEmpty(Localize.MainTranslation)) return;

            // Replaces every literal "{0}" with the total. With TotalCount 25, "Reach {0} points"
            // becomes "Reach 25 points".
            Localize.MainTranslation = Localize.MainTranslation.Replace("{0}", AchievementItem.TotalCount.ToString());
        }

        /// <summary>
        /// Despawns the previous award items, then spawns one item per award under AwardContent.
        /// The loop index is passed on so InitAwardItem can offset each icon.
        /// </summary>
        public override void AwardListChanged(List<Award> arg1)
        {
            if (this.AwardContent == null)
                return;

            if (AwardList.Count > 0)
            {
                ClearAwarList();

            }
            for (int i = 0; i < arg1.Count; i++)
            {
                Transform awardItem = spawnPool.Spawn(AwardPrefab.transform, AwardContent);
                AwardList.Add(awardItem);
                InitAwardItem(awardItem, arg1[i], i);
            }
        }
        /// <summary>
        /// For each tracked item, first despawns the pooled icons parented under its "GType" child,
        /// then despawns the item itself if it is still active. Finally the list is emptied, even
        /// for entries that were skipped.
        /// </summary>
        void ClearAwarList()
        {
            for (int i = 0; i < AwardList.Count; i++)
            {
                Transform parentTran = AwardList[i].FindChild("GType");
                if (parentTran != null)
                {
                    // Walks the children from last to first, so removing one does not shift the
                    // indices still to be visited.
                    for (int j = parentTran.childCount - 1; j >= 0; j--)
                    {
                        Transform icon = parentTran.GetChild(j);
                        if (spawnPool.IsSpawned(icon))
                            spawnPool.Despawn(icon);
                    }
                }
                if (AwardList[i].gameObject.activeSelf)
                    spawnPool.Despawn(AwardList[i]);
            }
            AwardList.Clear();
        }

        /// <summary>
        /// Pooled objects may come back with a changed scale or position, so both are reset before
        /// the icon is attached.
        /// </summary>
        void InitAwardItem(Transform awardItem,Award awardData,int index)
        {
           
            awardItem.localScale = Vector3.one;
            awardItem.rectTransform().anchoredPosition3D = Vector3.zero;
            Transform parentTran = awardItem.FindChild("GType");
            // Keys other than "CP" and "CD" give null here, and the SetParent call on the next
            // line then throws.
            Transform awardTrans = GetTransFormFlyType(awardData.key);
            awardTrans.SetParent(parentTran);
            awardTrans.localScale = Vector3.one;
            awardTrans.localPosition = Vector3.zero;
            // Each icon is offset by 110 units per list index inside its own item: index 0 sits at
            // x 0, and index 2 at x 220.
            awardTrans.rectTransform().anchoredPosition3D = new Vector3(110 * index, 0, 0);
            // Appending string.Empty turns the award value into its string form for the label.
            awardItem.FindChild("Text").GetComponent<Text>().text = awardData.value + string.Empty;

        }
        /// <summary>
        /// Maps an award key to a newly spawned fly object of the matching type. Any other key
        /// returns null.
        /// </summary>
        Transform GetTransFormFlyType(string name)
        {
            
            switch (name)
            {    
                   case "CP":
                    {
                        return FlyCEffectManager.Instance.SpawnFlyObject(FlyObjectType.CP);
                    }
                case "CD":
                    {
                        return FlyCEffectManager.Instance.SpawnFlyObject(FlyObjectType.CD);
                    }                       
                default:
                    {
                        return null;
                    }
            }

            
        }

        public override void CurrentCountChanged(int arg1)
        {
            if (this.CurrentCountText == null)
                return;
            // The "current/total" label changes only while the count is below the total. At or
            // above it, the label keeps its last value and is hidden by the Complete and
            // TotalComplete states.
            if (arg1 < AchievementItem.TotalCount)
            {
                this.CurrentCountText.text = arg1 + "/" + AchievementItem.TotalCount;
            }

            // Float division: 3 of 10 gives a fill of 0.3. A TotalCount of 0 gives Infinity, or
            // NaN when arg1 is also 0.
            this.Fill.fillAmount = (float)arg1 / (float)AchievementItem.TotalCount;          
        }

        public override void CanGetAwardChanged(bool arg1)
        {
            if (this.GetAwardButton == null)
                return;

            // When the reward can be claimed, the Complete state is shown. Otherwise, AwardLevel 3
            // selects TotalComplete and any other level selects Normal. The button is interactable
            // only while a reward is claimable.
            if (arg1)
                ChangeState(AchievementState.Complete);
            else
            {
                if (AchievementItem.AwardLevel == 3)
                    ChangeState(AchievementState.TotalComplete);
                else
                    ChangeState(AchievementState.Normal);
            }

            this.GetAwardButton.interactable = arg1;
        }

        public override void AwardLevelChanged(int arg1)
        {
            if (this.AchievementLevelImages == null)
                return;

            // The level number is appended to the sprite name, so level 2 loads
            // "AchievementPanel-AchievementRate-AchievementLevel2" from the guiimages bundle.
            this.AchievementLevelImages.sprite = (AssetBundleManager.GetAssetByType("guiimages", "AchievementPanel-AchievementRate-AchievementLevel" + arg1, typeof (Sprite), "Artworks") as Sprite);
        }
    }
}
