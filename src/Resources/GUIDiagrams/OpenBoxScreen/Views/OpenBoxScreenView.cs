/*
 * Runs the box-opening reward screen. Each entry of OpenBoxScreen.GiftArray gets an icon in one of
 * five slots, an effect jumps from the box to that slot, and the count text counts up; then the
 * collect and watch-ads buttons appear. The slot used depends on how many gifts there are: 1 uses
 * slot 2, 2 use slots 1 and 3, 3 use slots 1 to 3, 4 use slots 0, 1, 3 and 4, and 5 use all five.
 * That layout is repeated in every switch and in GetImageIndex. AddScreenUIContainerCmdExecuted
 * must run before the other handlers, because it builds the panel and assigns Contents, Box,
 * SnailTarget and both buttons. Closing flies each icon to SnailTarget and destroys it, doubling
 * tweens each count to twice its value, and a tutorial path reveals one gift per step behind
 * popups.
 */
namespace RenleDor.AEX
{

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DarkTonic.MasterAudio;
    using DG.Tweening;
    using I2.Loc;
    using Newtonsoft.Json.Linq;
    using UniRx;
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.MVVM.Bindings;
    using UnityEngine.UI;
    using global::RenleDor.AEX;
    using UE = UnityEngine;
    public class OpenBoxScreenView : OpenBoxScreenViewBase
    {
        /// <summary>
        /// Five reward slots. AddScreenUIContainerCmdExecuted reassigns them from the panel
        /// children Image1 to Image5, and index 2 is the middle slot used when there is a single
        /// gift.
        /// </summary>
        public Transform[] Contents;
        /// <summary>
        /// Every icon created by CreateRewardItem is recorded here, so that IsActiveChanged can
        /// destroy leftovers when the screen is shown again.
        /// </summary>
        private List<Transform> AwardImageList = new List<Transform>();
        /// <summary>
        /// Seconds the effect takes to travel from the box to a slot in Fly;
        /// FlyIndexGiftCmdExecuted also adds it to its popup delay.
        /// </summary>
        float BoxFlyTime = 0.2f;
        /// <summary>
        /// Stagger in seconds between collect flights in CollectAward: the gift in position k
        /// starts at k times this value, so 0, 0.3, 0.6 s and so on.
        /// </summary>
        double CollectDelayTime = 0.3;
        /// <summary>
        /// Duration in seconds of each collect flight along the curved path to SnailTarget.
        /// </summary>
        float CollectFlyTime = 0.3f;
        /// <summary>
        /// Base stagger for reveals in ShowGiftCmdExecuted, where gift k starts at (k+1) times this
        /// value. It is also the length of the count-up tween in Fly.
        /// </summary>
        double delayOnece = 0.3;
        /// <summary>
        /// Base step that GetDoubleGift passes as the delay argument, multiplied by one more than
        /// the gift's position.
        /// </summary>
        double delayDouble = 0.5;
        public GameObject Box;
        public GameObject EffectPrefab;
        public Button WatchAdsButton;
        public Button CloseButton;
        public GameObject Prop;
        /// <summary>
        /// Animator on the panel's "Button" container; the close handler fires its "ButtonOut"
        /// trigger.
        /// </summary>
        Animator ButtonContentanimator;
        GameObject ButtonContent;
        /// <summary>
        /// Destination of collected icons, found as "CollectAwardTarget" inside the instantiated
        /// panel.
        /// </summary>
        public Transform SnailTarget;
        /// <summary>
        /// Canvas under which AddScreenUIContainerCmdExecuted instantiates the panel.
        /// </summary>
        public GameObject MenuCanvas;


        /// <summary>
        /// Public Constructor for OpenBoxScreenView
        /// </summary>
        public OpenBoxScreenView()
        {
        }
        /// <summary>
        /// Initialize (Created once when view is created) for OpenBoxScreenView
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model); // Binds all properties which are marked to be cached in the viewModels		
        }
        /// <summary>
        /// Custom View Binder for OpenBoxScreenView
        /// </summary>
        public override void Bind()
        {
            base.Bind();
        }
        /// <summary>
        /// Implementation for QuitScreenCmdExecuted for OpenBoxScreenView
        /// </summary>
        public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
        {
            base.QuitScreenCmdExecuted(command);
        }

        /// <summary>
        /// Custom AfterBind (Called once the view is bound) for OpenBoxScreenView
        /// </summary>
        public override void AfterBind()
        {
            base.AfterBind();
        }

        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
            // Publishes ActiveBlackBGCmd, so the dim background follows this screen's active state
            // in both directions.
            var Rblock = new ActiveBlackBGCmd();
            Rblock.IsActive = arg1;
            Rblock.ScreenType = typeof(OpenBoxScreenViewModel);
            this.Publish(Rblock);
            // On activation the panel is reset so a new opening starts empty. Fly re-enables each
            // slot only when its icon arrives.
            if (arg1)
            {
                WatchAdsButton.gameObject.SetActive(false);
                CloseButton.gameObject.SetActive(false);
                for (int i = 0; i < Contents.Count(); i++)
                {
                    Contents[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < AwardImageList.Count; i++)
                {
                    // Unity's overloaded null comparison treats destroyed objects as null, so
                    // icons already destroyed by a collect flight are skipped rather than
                    // destroyed twice.
                    if (AwardImageList[i] != null)
                    {
                        GameObject.Destroy(AwardImageList[i].gameObject);
                    }
                }

                // After this the list holds only icons created for the current opening.
                AwardImageList.Clear();

            }

        }

        /// <summary>
        /// Instantiates the prefab that matches treasure.id from the "guicanvas" bundle under the
        /// given slot and records it in AwardImageList. It resets scale and local position so the
        /// icon sits at the slot's origin. Returns null for any id not listed in the switch.
        /// </summary>
        private Transform CreateRewardItem(Transform parent, Treasure treasure)
        {

            string shellSrpiteName = null;
            switch (treasure.id)
            {
                case "ticket":
                    {
                        shellSrpiteName = "lnterface-GA";
                        GameObject openBoxTicket = Instantiate<GameObject>(AssetBundleManager.GetAssetByType("guicanvas", "OpenBox_Ticket", typeof(GameObject), "Artworks") as GameObject, parent);
                        AwardImageList.Add(openBoxTicket.transform);
                        openBoxTicket.transform.localScale = Vector3.one;
                        openBoxTicket.transform.localPosition = Vector3.zero;
                        return openBoxTicket.transform;
                    }

                case "ticket_frag":
                    {
                        GameObject openBoxPowerBlue = Instantiate<GameObject>(AssetBundleManager.GetAssetByType("guicanvas", "OpenBox_PowerBlue", typeof(GameObject), "Artworks") as GameObject, parent);
                        AwardImageList.Add(openBoxPowerBlue.transform);
                        openBoxPowerBlue.transform.localScale = Vector3.one;
                        openBoxPowerBlue.transform.localPosition = Vector3.zero;
                        return openBoxPowerBlue.transform;
                    }

                case "infinite":
                    {
                        GameObject openBoxYellow = Instantiate<GameObject>(AssetBundleManager.GetAssetByType("guicanvas", "OpenBox_infinite", typeof(GameObject), "Artworks") as GameObject, parent);
                        AwardImageList.Add(openBoxYellow.transform);
                        openBoxYellow.transform.localScale = Vector3.one;
                        openBoxYellow.transform.localPosition = Vector3.zero;
                        return openBoxYellow.transform;
                    }

                case "infinite_frag":
                    {
                        GameObject openBoxPowerRed = Instantiate<GameObject>(AssetBundleManager.GetAssetByType("guicanvas", "OpenBox_PowerRed", typeof(GameObject), "Artworks") as GameObject, parent);
                        AwardImageList.Add(openBoxPowerRed.transform);
                        openBoxPowerRed.transform.localScale = Vector3.one;
                        openBoxPowerRed.transform.localPosition = Vector3.zero;
                        return openBoxPowerRed.transform;
                    }

                case "explorer":
                    {
                        GameObject openBoxTower = Instantiate<GameObject>(AssetBundleManager.GetAssetByType("guicanvas", "OpenBox_Tower", typeof(GameObject), "Artworks") as GameObject, parent);
                        AwardImageList.Add(openBoxTower.transform);
                        openBoxTower.transform.localScale = Vector3.one;
                        openBoxTower.transform.localPosition = Vector3.zero;
                        return openBoxTower.transform;
                    }
                case "explorer_frag":
                    {
                        GameObject openBoxPowerYellow = Instantiate<GameObject>(AssetBundleManager.GetAssetByType("guicanvas", "OpenBox_PowerYellow", typeof(GameObject), "Artworks") as GameObject, parent);
                        AwardImageList.Add(openBoxPowerYellow.transform);
                        openBoxPowerYellow.transform.localScale = Vector3.one;
                        openBoxPowerYellow.transform.localPosition = Vector3.zero;
                        return openBoxPowerYellow.transform;
                    }

                case "diamond":
                    {
                        GameObject openBoxDiamond = Instantiate<GameObject>(AssetBundleManager.GetAssetByType("guicanvas", "OpenBox_Diamond", typeof(GameObject), "Artworks") as GameObject, parent);
                        AwardImageList.Add(openBoxDiamond.transform);
                        openBoxDiamond.transform.localScale = Vector3.one;
                        openBoxDiamond.transform.localPosition = Vector3.zero;
                        return openBoxDiamond.transform;
                    }
                case "physics":
                    {
                        GameObject openBoxHeart = Instantiate<GameObject>(AssetBundleManager.GetAssetByType("guicanvas", "OpenBox_Heart", typeof(GameObject), "Artworks") as GameObject, parent);
                        AwardImageList.Add(openBoxHeart.transform);
                        openBoxHeart.transform.localScale = Vector3.one;
                        openBoxHeart.transform.localPosition = Vector3.zero;
                        return openBoxHeart.transform;
                    }
                case "skin":
                    {
                        GameObject openBoxSkin = Instantiate<GameObject>(AssetBundleManager.GetAssetByType("guicanvas", "OpenBox_Skin", typeof(GameObject), "Artworks") as GameObject, parent);
                        AwardImageList.Add(openBoxSkin.transform);
                        openBoxSkin.transform.localScale = Vector3.one;
                        openBoxSkin.transform.localPosition = Vector3.zero;
                        // For skins, skin_id goes through int.Parse, which throws on non-numeric
                        // text. The child "Image" sprite is replaced only when a sprite name comes
                        // back; otherwise the prefab's own picture stays.
                        shellSrpiteName = OpenBoxScreen.DataService.GetShellSkinImageNameWithShellID(int.Parse(treasure.skin_id));
                        if (!string.IsNullOrEmpty(shellSrpiteName))
                        {
                            Debug.Log("获得的奖励是" + shellSrpiteName);
                            openBoxSkin.transform.FindChild("Image").GetComponent<Image>().sprite = AssetBundleManager.GetAssetByType("guiimages", shellSrpiteName, typeof(Sprite), "Artworks") as Sprite;
                        }
                        return openBoxSkin.transform;
                    }
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// 将图标飞到 指定index位置的框上
        /// </summary>
        public void Fly(Transform target, int giftArrayIndex)
        {
            // Spawns the effect under Box at the box's position and moves it to the target icon.
            // DOJump with jump power 0 and one jump gives a straight move lasting BoxFlyTime (0.2
            // s).
            Transform fly = GameObject.Instantiate<GameObject>(EffectPrefab).transform;
            fly.transform.SetParent(Box.transform);
            fly.localScale = Vector3.one;
            fly.gameObject.layer = LayerMask.NameToLayer("BlackMask");
            fly.transform.position = Box.transform.position;
            // Sound plays only while the screen is active. Stopping the SFX bus first cuts off
            // whatever was still playing on it, so staggered reveals do not pile up.
            if (OpenBoxScreen.IsActive)
            {
                MasterAudio.StopBus("SFX");
                MasterAudio.PlaySound("StarCollected1");
            }
            fly.DOJump(target.position, 0, 1, BoxFlyTime).OnComplete(() =>
            {

                // target is the icon and target.parent is its slot, which IsActiveChanged hid.
                // Showing the slot only on arrival keeps the icon out of sight while the effect is
                // in flight.
                target.parent.gameObject.SetActive(true);
                GameObject.Destroy(fly.gameObject);
                target.GetComponent<Animator>().SetBool("PlayAnim", true);
                Text countText = target.FindChild("Text").GetComponent<Text>();
                // Counts the label from 0 up to the gift's count over delayOnece (0.3 s),
                // truncating each float to int. A count of 5 shows x0, x1 and so on up to x5, and
                // PlayAnim stays true until the tween finishes.
                DOTween.To((float value) =>
                {
                    countText.text = string.Format("x{0}", (int)value);
                },
                    0, OpenBoxScreen.GiftArray[giftArrayIndex].count, (float)delayOnece).OnComplete(() => { target.GetComponent<Animator>().SetBool("PlayAnim", false); });
            });

        }
        private void FlyCollectAward(int imageIndex, int giftArrayIndex, double delay)
        {
            // After the delay, takes the slot's first child and moves it along GeneralFlyManager's
            // path to SnailTarget. The move uses CatmullRom, lasts CollectFlyTime, and eases
            // InQuart so it starts slowly and speeds up; the icon is destroyed on arrival.
            // GetChild(0) throws if the slot is empty.
            Observable.Timer(TimeSpan.FromSeconds(delay)).Subscribe(_ =>
            {
                //获得图片的替代动画
                Transform item = Contents[imageIndex].GetChild(0);
                item.transform.DOPath(GeneralFlyManager.GetPath(item.transform.position, SnailTarget.position, 0.1f), CollectFlyTime, PathType.CatmullRom)
                    .SetEase(Ease.InQuart).OnComplete(() =>
                    {
                        GameObject.Destroy(item.gameObject);
                    });
            });
        }

        private void CollectAward()
        {
            // Starts staggered collect flights using the same slot layout as the reveal. With 3
            // gifts, flights start at 0, 0.3 and 0.6 s.
            switch (OpenBoxScreen.GiftArray.Count)
            {
                case 1:
                    FlyCollectAward(2, 0, CollectDelayTime * 0);
                    break;
                case 2:
                    FlyCollectAward(1, 0, CollectDelayTime * 0);
                    FlyCollectAward(3, 1, CollectDelayTime * 1);
                    break;
                case 3:
                    FlyCollectAward(1, 0, CollectDelayTime * 0);
                    FlyCollectAward(2, 1, CollectDelayTime * 1);
                    FlyCollectAward(3, 2, CollectDelayTime * 2);
                    break;
                case 4:
                    FlyCollectAward(0, 0, CollectDelayTime * 0);
                    FlyCollectAward(1, 1, CollectDelayTime * 1);
                    FlyCollectAward(3, 2, CollectDelayTime * 2);
                    FlyCollectAward(4, 3, CollectDelayTime * 3);
                    break;
                case 5:
                    FlyCollectAward(0, 0, CollectDelayTime * 0);
                    FlyCollectAward(1, 1, CollectDelayTime * 1);
                    FlyCollectAward(2, 2, CollectDelayTime * 2);
                    FlyCollectAward(3, 3, CollectDelayTime * 3);
                    FlyCollectAward(4, 4, CollectDelayTime * 4);
                    break;
            }

            // The character plays "GetBox" right away. At (count + 0.5) × 0.3 s, which is 1.05 s
            // for 3 gifts, it switches to "Escape", and one second later both animation queues
            // advance.
            CharacterService.Instance.SetSequenceName("GetBox");
            Observable.Timer(TimeSpan.FromSeconds((OpenBoxScreen.GiftArray.Count + 0.5) * CollectDelayTime)).Subscribe(_ =>
            {
                CharacterService.Instance.SetSequenceName("Escape");

                Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(l =>
                {
                     // The "default" queue is advanced before "OpenBoxAtTutorial", in that order,
                     // within the same callback.
                     AnimationContinu.GetInstance().PlayNextQueue("default");
                     AnimationContinu.GetInstance().PlayNextQueue("OpenBoxAtTutorial");
                });
                
            });
        }

        private void FlyAndShowImage(int imageIndex, int giftArrayIndex, double delay)
        {
            // After the delay, creates the gift's icon in its slot and sets the label to x0 so the
            // prefab's text never shows before Fly counts up. The label is hidden for skins, which
            // have no count shown. Fly is then started from the box toward the new icon.
            Observable.Timer(TimeSpan.FromSeconds(delay)).Subscribe(_ =>
            {
                // 开启图片图标，加载图片

                Transform fly = CreateRewardItem(Contents[imageIndex], OpenBoxScreen.GiftArray[giftArrayIndex]);
                fly.FindChild("Text").GetComponent<Text>().text = string.Format("x{0}", 0);
                fly.FindChild("Text").gameObject.SetActive(OpenBoxScreen.GiftArray[giftArrayIndex].id != "skin");


                // 飞入到图片中
                Fly(fly, giftArrayIndex);
            });
        }

        /// <summary>
        /// 获得奖品双倍
        /// </summary>
        public void ItemGetDouble(int imageIndex, int giftArrayIndex, double delay)
        {

            // Acts only when the slot still holds an icon, meaning it was revealed and not yet
            // collected. Tweens a local int from the gift's count to double that over 1 s, so a
            // count of 3 reads x3 up to x6. GiftArray itself is not changed here.
            if (Contents[imageIndex].childCount > 0)
            {
                Text countText = Contents[imageIndex].GetChild(0).transform.FindChild("Text").GetComponent<Text>();
                int count = OpenBoxScreen.GiftArray[giftArrayIndex].count;
                DOTween.To(
                    () => { return count; },
                    value => { count = value; countText.text = string.Format("x{0}", value); }
        ,
                                        OpenBoxScreen.GiftArray[giftArrayIndex].count * 2, 1);
                // The sound plays once for each slot that holds an icon.
                MasterAudio.PlaySound("NewRecord_2");
            }
        }

        public void GetDoubleGift()
        {
            // Maps each gift to its slot with the same layout as ShowGiftCmdExecuted; counts
            // outside 1 to 5 do nothing.
            switch (OpenBoxScreen.GiftArray.Count)
            {
                case 1:
                    ItemGetDouble(2, 0, delayDouble);
                    break;
                case 2:
                    ItemGetDouble(1, 0, delayDouble);
                    ItemGetDouble(3, 1, delayDouble * 2);
                    break;
                case 3:
                    ItemGetDouble(1, 0, delayDouble);
                    ItemGetDouble(2, 1, delayDouble * 2);
                    ItemGetDouble(3, 2, delayDouble * 3);
                    break;
                case 4:
                    ItemGetDouble(0, 0, delayDouble);
                    ItemGetDouble(1, 1, delayDouble * 2);
                    ItemGetDouble(3, 2, delayDouble * 3);
                    ItemGetDouble(4, 3, delayDouble * 4);
                    break;
                case 5:
                    ItemGetDouble(0, 0, delayDouble);
                    ItemGetDouble(1, 1, delayDouble * 2);
                    ItemGetDouble(2, 2, delayDouble * 3);
                    ItemGetDouble(3, 3, delayDouble * 4);
                    ItemGetDouble(4, 4, delayDouble * 5);
                    break;
            }
        }

        /// <summary>
        /// Implementation for ShowGiftCmdExecuted for OpenBoxScreenView
        /// </summary>
        public override void ShowGiftCmdExecuted(ShowGiftCmdCommand command)
        {
            // Reveals gifts one after another. With 3 gifts, slots 1, 2 and 3 start at 0.3, 0.6
            // and 0.9 s, and each reveal then takes BoxFlyTime plus the 0.3 s count-up.
            switch (OpenBoxScreen.GiftArray.Count)
            {
                case 1:
                    FlyAndShowImage(2, 0, delayOnece);
                    break;
                case 2:
                    FlyAndShowImage(1, 0, delayOnece);
                    FlyAndShowImage(3, 1, delayOnece * 2);
                    break;
                case 3:
                    FlyAndShowImage(1, 0, delayOnece);
                    FlyAndShowImage(2, 1, delayOnece * 2);
                    FlyAndShowImage(3, 2, delayOnece * 3);
                    break;
                case 4:
                    FlyAndShowImage(0, 0, delayOnece);
                    FlyAndShowImage(1, 1, delayOnece * 2);
                    FlyAndShowImage(3, 2, delayOnece * 3);
                    FlyAndShowImage(4, 3, delayOnece * 4);
                    break;
                case 5:
                    FlyAndShowImage(0, 0, delayOnece);
                    FlyAndShowImage(1, 1, delayOnece * 2);
                    FlyAndShowImage(2, 2, delayOnece * 3);
                    FlyAndShowImage(3, 3, delayOnece * 4);
                    FlyAndShowImage(4, 4, delayOnece * 5);
                    break;
            }
            // The buttons and the character's roll-in come one delayOnece after the last reveal
            // starts: (3 + 1) × 0.3 = 1.2 s for three gifts.
            Observable.Timer(TimeSpan.FromSeconds((OpenBoxScreen.GiftArray.Count + 1) * delayOnece)).Subscribe(_ =>
            {
                //显示出 可以 领取奖励的按钮
                OpenBoxScreen.ExecuteShowButtons();
                var requestCharacterInGUICommand = new RequestCharacterInGUICommand { GUIHolderFlag = "OpenBoxScreen", AnimationSequenceFlag = "RollIn" };
                Publish(requestCharacterInGUICommand);
            });
        }

        /// <summary>
        /// Both branches keep the close button's y position. With the ad button showing, the close
        /// button moves to x = -180 so the two sit side by side; without it, the close button is
        /// centered at x = 0.
        /// </summary>
        private void SetShowOrHideWatchAdsButton(bool show)
        {
            if (show)
            {
                WatchAdsButton.enabled = true;
                UIExpandTool.SetActiveDetectSelf(WatchAdsButton.gameObject, true);
                CloseButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-180, CloseButton.GetComponent<RectTransform>().anchoredPosition.y);
            }
            else
            {
                UIExpandTool.SetActiveDetectSelf(WatchAdsButton.gameObject, false);
                CloseButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, CloseButton.GetComponent<RectTransform>().anchoredPosition.y);
            }
        }




        public override void GetDoubleAwardCmdExecuted(GetDoubleAwardCmdCommand command)
        {
            // Once doubling is requested, the ad button is hidden and the close button is
            // centered, so the same panel cannot ask for doubling again.
            WatchAdsButton.gameObject.SetActive(false);
            CloseButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, CloseButton.GetComponent<RectTransform>().anchoredPosition.y);
            GetDoubleGift();
        }

        /// <summary>
        /// Runs the same steps as GetDoubleAwardCmdExecuted from the component's context menu in
        /// the Unity inspector, without a command.
        /// </summary>
        [ContextMenu("获取双倍效果")]
        public void GetDoubleAwardTest()
        {
            WatchAdsButton.gameObject.SetActive(false);
            CloseButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, CloseButton.GetComponent<RectTransform>().anchoredPosition.y);
            GetDoubleGift();
        }



        public override void AddScreenUIContainerCmdExecuted(AddScreenUIContainerCmdCommand command)
        {
            // Builds the OpenBoxPanel under MenuCanvas and points every field at its children. The
            // other handlers depend on the fields it sets, so this must run before them.
            base.AddScreenUIContainerCmdExecuted(command);

            GameObject prefab = (GameObject)AssetBundleManager.GetAssetByType("guicanvas", "OpenBoxPanel", typeof(GameObject), "Artworks");
            GameObject temp = Instantiate(prefab, MenuCanvas.transform) as GameObject;
            SnailTarget = temp.transform.FindChild("CollectAwardTarget");
            temp.name = "OpenBoxPanel";
            // Sibling index 14 fixes the panel's draw order among MenuCanvas children; in Unity
            // UI, later siblings draw on top.
            temp.transform.SetSiblingIndex(14);
            temp.transform.localScale = Vector3.one;
            // Zero anchored position and zero offsets stretch the panel to fill its anchors
            // exactly.
            temp.transform.rectTransform().anchoredPosition3D = Vector3.zero;
            temp.transform.rectTransform().offsetMax = Vector2.zero;
            temp.transform.rectTransform().offsetMin = Vector2.zero;
            UIExpandTool.AddLocalize(temp.transform);

            // From here on, every lookup is relative to the new panel, replacing any references
            // set in the inspector.
            ScreenUIContainer = temp;
            WatchAdsButton = ScreenUIContainer.transform.FindChild("Button/AdsButton").GetComponent<Button>();
            CloseButton = ScreenUIContainer.transform.FindChild("Button/CloseButton").GetComponent<Button>();
            ButtonContentanimator = ScreenUIContainer.transform.FindChild("Button").GetComponent<Animator>();
            ButtonContent = ScreenUIContainer.transform.FindChild("Button").gameObject;
            // The button container and both buttons start hidden; ShowButtonsExecuted reveals them
            // once the gifts are shown.
            ButtonContent.SetActive(false);
            WatchAdsButton.gameObject.SetActive(false);
            CloseButton.gameObject.SetActive(false);

            // Always five slots, so every slot index used by the layout switches (0 to 4) exists.
            Contents = new Transform[5];
            Contents[0] = ScreenUIContainer.transform.FindChild("Image1");
            Contents[1] = ScreenUIContainer.transform.FindChild("Image2");
            Contents[2] = ScreenUIContainer.transform.FindChild("Image3");
            Contents[3] = ScreenUIContainer.transform.FindChild("Image4");
            Contents[4] = ScreenUIContainer.transform.FindChild("Image5");
            Box = ScreenUIContainer.transform.FindChild("BoxImage").gameObject;
            EffectPrefab = (GameObject)AssetBundleManager.GetAssetByType("guicanvas", "BoxFlyEffectPrefab", typeof(GameObject), "default");
            // HideBoxAtStart only changes alpha, so the box stays active and its position is still
            // valid as the start point in Fly.
            OpenBoxScreen.HideBoxAtStart.Subscribe(b =>
            {
                Box.GetComponent<CanvasGroup>().alpha = b ? 0 : 1;
            });
            this.BindButtonToHandler(WatchAdsButton, () =>
                {
                    // The ad button stays disabled for 2 s after a tap, so repeated taps within
                    // that time are ignored while the request starts.
                    WatchAdsButton.enabled = false;
                    Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe(_ => { WatchAdsButton.enabled = true; });
                    MasterAudio.PlaySound("NormalButton");
                    OpenBoxScreen.ExecuteWatchAdsCmd();
                    this.Publish(new PlayerEventCommand() { itemToEvent = EventItem.OnDoubleBoxBonusAds, attributes = null });
                });
            this.BindButtonToHandler(CloseButton, () =>
                {
                    MasterAudio.PlaySound("CloseButton");
                    // Both buttons are disabled before CollectAward, so neither collecting nor
                    // doubling can start again during the collect animation.
                    CloseButton.enabled = false;
                    WatchAdsButton.enabled = false;
                    ButtonContentanimator.SetTrigger("ButtonOut");
                    CollectAward();
                });

            //广告相关的控制
            OpenBoxScreen.IsWaitingAds.Subscribe(SetLoadingProgress);
            // The ad button shows its CNContent variant and hides AdsContent, while
            // SetLoadingProgress still toggles children under AdsContent.
            UIExpandTool.SetActiveDetectSelf(WatchAdsButton.transform.FindChild("AdsContent").gameObject, false);
            UIExpandTool.SetActiveDetectSelf(WatchAdsButton.transform.FindChild("CNContent").gameObject, true);
            Text adsCNText = WatchAdsButton.transform.FindChild("CNContent/CNText").GetComponent<Text>();
            UIExpandTool.AddLocalize(adsCNText);
            // The label fills the localized "LOC_CN_Buy_DoubleGetPay" template with the doublebox
            // price read as a float. The language-change handler repeats this so the template is
            // reloaded in the new language.
            adsCNText.text = string.Format(ScriptLocalization.Get("LOC_CN_Buy_DoubleGetPay"), DataService.instance.GeneralInfo.CNGoodsTable["doublebox"]["need_real_money_cn"].Value<float>());
            MenuService.Instance.ChangeLanguageEvent += () => { adsCNText.text = string.Format(ScriptLocalization.Get("LOC_CN_Buy_DoubleGetPay"), DataService.instance.GeneralInfo.CNGoodsTable["doublebox"]["need_real_money_cn"].Value<float>()); };
        }

        private void SetLoadingProgress(bool active)
        {
            // While waiting for an ad, the button's image is swapped for the loading indicator;
            // the check skips the swap when no button is assigned.
            if (WatchAdsButton != null)
            {
                UIExpandTool.SetActiveDetectSelf(WatchAdsButton.transform.FindChild("AdsContent/Image").gameObject, !active);
                UIExpandTool.SetActiveDetectSelf(WatchAdsButton.transform.FindChild("AdsContent/LoadingProgress").gameObject, active);
            }

        }

        /// <summary>
        /// Implementation for ShowSnailCmdExecuted for OpenBoxScreenView
        /// </summary>
        public override void ShowSnailCmdExecuted(ShowSnailCmdCommand command)
        {
            // Requests the character's "RollIn" sequence inside the OpenBoxScreen holder, the same
            // request that ShowGiftCmdExecuted publishes after its reveals.
            RequestCharacterInGUICommand cmd = new RequestCharacterInGUICommand();
            cmd.GUIHolderFlag = "OpenBoxScreen";
            cmd.AnimationSequenceFlag = "RollIn";
            Publish(cmd);
        }

        /// <summary>
        /// Implementation for ShowButtonsExecuted for OpenBoxScreenView
        /// </summary>
        public override void ShowButtonsExecuted(ShowButtonsCommand command)
        {
            //播放动画
            ButtonContent.SetActive(true);
            // The ad button appears only when MenuService.CanWatchAds is true, and the close
            // button is re-enabled in case a previous close disabled it.
            SetShowOrHideWatchAdsButton(MenuService.CanWatchAds);
            CloseButton.enabled = true;
            CloseButton.gameObject.SetActive(true);
        }

        /// <summary>
        /// 获得根据 GiftIndex 正确位置的index
        /// </summary>
        private int GetImageIndex(int GiftIndex)
        {
            // Gives the slot for a gift position with the same layout used by the switches
            // elsewhere; any other count or position returns 0.
            switch (OpenBoxScreen.GiftArray.Count)
            {
                case 1:
                    switch (GiftIndex)
                    {
                        case 0: return 2;
                    }
                    break;
                case 2:
                    switch (GiftIndex)
                    {
                        case 0: return 1;
                        case 1: return 3;
                    }
                    break;
                case 3:
                    switch (GiftIndex)
                    {
                        case 0: return 1;
                        case 1: return 2;
                        case 2: return 3;
                    }
                    break;
                case 4:
                    switch (GiftIndex)
                    {
                        case 0: return 0;
                        case 1: return 1;
                        case 2: return 3;
                        case 3: return 4;
                    }
                    break;
                case 5:
                    switch (GiftIndex)
                    {
                        case 0: return 0;
                        case 1: return 1;
                        case 2: return 2;
                        case 3: return 3;
                        case 4: return 4;
                    }
                    break;
            }
            return 0;
        }

        public override void FlyIndexGiftCmdExecuted(FlyIndexGiftCmdCommand command)
        {
            // Tutorial path: reveals only the gift at CurrentStep, with no delay.
            FlyAndShowImage(GetImageIndex(OpenBoxScreen.CurrentStep), OpenBoxScreen.CurrentStep, 0f);
            // The step is captured now so that NextAction reports this step to
            // TutorialOpenBoxController.
            int current = OpenBoxScreen.CurrentStep;
            // The popup opens 0.2 + BoxFlyTime = 0.4 s later, after the effect has landed.
            Observable.Timer(TimeSpan.FromSeconds(0.2 + BoxFlyTime)).Subscribe(_ =>
            {
                //打开提示引导弹窗
                var showPopupScreen = new ShowPopupScreen();
                showPopupScreen.NextAction = () =>
                        {
                            // The popup's continue action either ends the sequence or reveals the
                            // next gift.
                            TutorialOpenBoxController.GetInstance.TutorialStepGet(current);
                            //我们按到底提示，就不会再执行下一个奖励的飞行
                            if (OpenBoxScreen.CurrentStep == OpenBoxScreen.GiftArray.Count - 1)
                            {
                                // On the last gift, the buttons are shown without the ad button,
                                // and both buttons ignore input for 1 s so the tap that closed the
                                // popup does not also hit them.
                                OpenBoxScreen.ExecuteShowButtons();
                                SetShowOrHideWatchAdsButton(false);
                                WatchAdsButton.enabled = false;
                                CloseButton.enabled = false;
                                Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(l =>
                                {
                                    WatchAdsButton.enabled = true;
                                    CloseButton.enabled = true;
                                });
                            }
                            else
                                        //并执行下一步引导
                                        OpenBoxScreen.ExecuteFlyIndexGiftCmd();
                        };
                // Position and text read CurrentStep when the timer fires, and the popup is placed
                // next to that gift's slot.
                showPopupScreen.Position = TutorialOpenBoxController.GetInstance.GetPopupPosition(OpenBoxScreen.CurrentStep, Contents[GetImageIndex(OpenBoxScreen.CurrentStep)].transform);
                showPopupScreen.ShowText = TutorialOpenBoxController.GetInstance.GetTutorialPropIntroduce(OpenBoxScreen.CurrentStep);
                showPopupScreen.PopupType = PopupType.Continu;
                Publish(showPopupScreen);
            });
        }
    }
}
