/*
 * Drives the lives panel UI for the PhysicalInteractionScreen view model. Bind wires buttons to
 * commands and handlers and subscribes to reactive properties, and the overridden Changed
 * callbacks turn view-model values into text, fill amounts and visibility. A private ScreenType
 * mirrors the view model's PhysicalScreenSendReceiveType: SwitchScreenType sets it along with the
 * switcher visuals and the action button label, and the SendAndReceiveButton handler reads it to
 * choose between the send and receive commands. Friend rows for the two collections are loaded as
 * PhysicalFriendItemView instances, parented under separate content transforms and destroyed on
 * removal. IsActiveChanged reads needMoneyText, which Bind looks up under GetExtraLifeButton.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.IOC;
using UniRx;
using DarkTonic.MasterAudio;
using DG.Tweening;
using System;

namespace RenleDor.AEX
{
    public class PhysicalInteractionScreenView : PhysicalInteractionScreenViewBase
    {
        public Button ClosePanelButton;
        public Text CurrentAmountText;

        public Text RemainTimeText;
        public Text TotalTimeText;

        public Text FriendCountText;
        public Text ExtraGroupText;
        public Text ExtraPerText;
        public Text CutTimeText;

        public Image CPProgressImage;

        public Button GetExtraLifeButton;

        public Button SwitchSendButton;
        public Button SwitchReceiveButton;

        public Transform SendPCContent;
        public Transform ReceivePCContent;
        public Button SelectAllSendButton;
        public Button SelectAllReceiveButton;
        public Button SendAndReceiveButton;
        public Button InviteFriendsButton;

        public GameObject PanelButtonForScreen;
        public Sprite SwitcherSend;
        public Sprite SwitcherReceive;
        public Image SwitcherImage;

        public Image CPMaxAddImage;
        public Image FriendProgressImage;

        public Animator SwitcherAnim;
        public Sprite ReceiveSprite;
        public Sprite SendSprite;

		public GameObject FriendItemprefab;

        public Button LinkFaceBookButton;
        


        public Button WatchAdsButton;
        public GameObject ExtraPhysicalTipText;
        public GameObject FreeAdsTipText;

        public Text WatchAdsGetExtraCpText;

        /// <summary>
        /// Which list the shared SendAndReceiveButton acts on. Only SwitchScreenType writes it, and
        /// the button handler and OnLanguageChanged read it. It holds Send, the first enum member,
        /// until SwitchScreenType first runs.
        /// </summary>
        private ScreenType currentScreenType;

        /// <summary>
        /// Bind overwrites this and needMoneyText with lookups of child objects, so any inspector
        /// assignment is replaced.
        /// </summary>
        public Text CNText;
        public Text needMoneyText;



        /// <summary>
        /// View-local mirror of PhysicalScreenSendReceiveType.
        /// </summary>
        private enum ScreenType
        {
            Send,
            Receive
        }

        /// <summary>
        /// Called from AfterBind when MenuService.CanWatchAds is false. It hides the ads tip and
        /// button and moves the extra-life tip and button to fixed anchored positions.
        /// </summary>
        private void SetWhenNoAds()
        {
            FreeAdsTipText.SetActive(false);
            WatchAdsButton.gameObject.SetActive(false);
            ExtraPhysicalTipText.transform.rectTransform().anchoredPosition3D = new Vector3(-15f, 105.8f, 0f);
            GetExtraLifeButton.transform.rectTransform().anchoredPosition3D = new Vector3(-11f, 31f, 0f);
        }

        /// <summary>
        /// Flips the select-all flag for the given list. The subscriptions in Bind then show or
        /// hide the check Image on the matching select-all button.
        /// </summary>
        private void SelectAllFunc(ScreenType currentType)
        {
            if (currentType == ScreenType.Receive)
            {
                PhysicalInteractionScreen.ReceiveSelectAll.Value = !PhysicalInteractionScreen.ReceiveSelectAll.Value;
            }
            else
            {
                PhysicalInteractionScreen.SendSelectAll.Value = !PhysicalInteractionScreen.SendSelectAll.Value;
            }
        }

        /// <summary>
        /// Subscribed to MenuService.ChangeLanguageEvent in Bind. It re-fetches the action button
        /// label for the current mode and reformats the ads text, with AdsGetCpCount as argument
        /// {0}.
        /// </summary>
        public void OnLanguageChanged()
        {
            if (currentScreenType == ScreenType.Receive)
            {
                SendAndReceiveButton.transform.FindChild("Text").GetComponent<Text>().text = ScriptLocalization.Get("LOC_Receive Lives");
            }
            else
            {
                SendAndReceiveButton.transform.FindChild("Text").GetComponent<Text>().text = ScriptLocalization.Get("LOC_Send Lives");
            }

            WatchAdsGetExtraCpText.text = string.Format(ScriptLocalization.Get("LOC_Watch Ads To Get One Life"), PhysicalInteractionScreen.AdsGetCpCount);
        }

        /// <summary>
        /// Runs from the PhysicalScreenSendReceiveType subscription. The button for the mode
        /// already shown is made non-interactable, so only the other one can be pressed. The
        /// animator is enabled each time before "Switcher" is set, true for Receive and false for
        /// Send.
        /// </summary>
        private void SwitchScreenType(ScreenType screenType)
        {
            if (screenType == ScreenType.Receive)
            {
                this.currentScreenType = ScreenType.Receive;
                this.SwitchSendButton.interactable = true;
                this.SwitchReceiveButton.interactable = false;
                this.SwitcherImage.sprite = SwitcherReceive;
                this.SwitcherAnim.enabled = true;
                this.SwitcherAnim.SetBool("Switcher", true);

                SendAndReceiveButton.transform.FindChild("Text").GetComponent<Text>().text = ScriptLocalization.Get("LOC_Receive Lives");
            }
            else
            {
                this.currentScreenType = ScreenType.Send;
                this.SwitchSendButton.interactable = false;
                this.SwitchReceiveButton.interactable = true;
                this.SwitcherImage.sprite = SwitcherSend;
                this.SwitcherAnim.enabled = true;
                this.SwitcherAnim.SetBool("Switcher", false);

                SendAndReceiveButton.transform.FindChild("Text").GetComponent<Text>().text = ScriptLocalization.Get("LOC_Send Lives");
            }
        }



        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }


        /// <summary>
        /// Closes only if the screen is active and both CanReceiveEvent and CanBack hold. Invoking
        /// onClick runs the Close command and the close handler (task step, sound) exactly as a tap
        /// would.
        /// </summary>
        public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
        {
            base.QuitScreenCmdExecuted(command);
            if (PhysicalInteractionScreen.IsActive && PhysicalInteractionScreen.CanReceiveEvent && PhysicalInteractionScreen.CanBack)
            {
                ClosePanelButton.onClick.Invoke();
            }

        }

        /// <summary>
        /// All wiring happens here. The button handlers only change view-model state or publish
        /// commands, and the subscriptions further down update the visuals.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Both texts are registered with UIExpandTool.AddLocalize right after lookup. CNText
            // shows PhysilcalPrice through SubscribeToText, while AdsContent is hidden and CNText
            // is shown in its place.
            needMoneyText = GetExtraLifeButton.transform.FindChild("Text").GetComponent<Text>();
            CNText = WatchAdsButton.transform.FindChild("CNText").GetComponent<Text>();
            WatchAdsButton.transform.FindChild("AdsContent").gameObject.SetActive(false);
            WatchAdsButton.transform.FindChild("CNText").gameObject.SetActive(true);
            UIExpandTool.AddLocalize(CNText);
            UIExpandTool.AddLocalize(needMoneyText);
            PhysicalInteractionScreen.PhysilcalPrice.SubscribeToText(CNText);

            var loadingProgress = WatchAdsButton.transform.FindChild("AdsContent/LoadingProgress").gameObject;
            var adsImage = WatchAdsButton.transform.FindChild("AdsContent/Image").gameObject;

            // While IsWaitingAds is true the loading progress object is shown and the ads image
            // hidden; when it is false the reverse applies.
            this.PhysicalInteractionScreen.IsWaitingAds.Subscribe(b =>
            {
                loadingProgress.SetActiveDetectSelf(b);
                adsImage.SetActiveDetectSelf(!b);
            });
                

            SendAndReceiveButton.transform.FindChild("Text").GetComponent<Text>().AddLocalize();
            // Steps anchor task "task_014" to 2, then publishes an F_AppInvite whose callbacks
            // only log the outcome.
            this.BindButtonToHandler(InviteFriendsButton, () =>
            {
                TaskManager.Instance.TryStepNextAnchorTask("task_014", 2);

                F_AppInvite invite = new F_AppInvite();
                invite.SuccessCallback = () => {
                    Debug.Log("AppInviteSuccess");
                };
                invite.ErrorCallback = (s) => {
                    Debug.Log(s);
                };
                Publish(invite);
            });
            // Each select-all flag shows or hides its button's check image.
            PhysicalInteractionScreen.ReceiveSelectAll.Subscribe(b => { SelectAllReceiveButton.transform.FindChild("Image").gameObject.SetActiveDetectSelf(b); });
            PhysicalInteractionScreen.SendSelectAll.Subscribe(b => { SelectAllSendButton.transform.FindChild("Image").gameObject.SetActiveDetectSelf(b); });

            // The select-all buttons themselves are hidden while their list cannot be selected.
            PhysicalInteractionScreen.ReceiveCanSelectAll.Subscribe(b => { SelectAllReceiveButton.gameObject.SetActiveDetectSelf(b); });
            PhysicalInteractionScreen.SendCanSelectAll.Subscribe(b => { SelectAllSendButton.gameObject.SetActiveDetectSelf(b); });

            // INPUT
            this.BindButtonToCommand(ClosePanelButton, PhysicalInteractionScreen.Close);
            // ClosePanelButton is bound twice, once to the Close command and once to this handler,
            // so one click runs both.
            this.BindButtonToHandler(ClosePanelButton, () =>
            {
                TaskManager.Instance.TryStepNextAnchorTask("task_014", 3);
                DarkTonic.MasterAudio.MasterAudio.PlaySound("CloseButton");
            });

            // The switch buttons only set the view-model property. The visual switch and the
            // currentScreenType update come from the subscription near the end of Bind.
            this.BindButtonToHandler(SwitchSendButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("SwitchButton");
                PhysicalInteractionScreen.PhysicalScreenSendReceiveType.Value = PhysicalScreenSendReceiveType.Send;
            });
            this.BindButtonToHandler(SwitchReceiveButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("SwitchButton");
                PhysicalInteractionScreen.PhysicalScreenSendReceiveType.Value = PhysicalScreenSendReceiveType.Receive;
                TaskManager.Instance.TryStepNextAnchorTask("sb_14", 2);
            });
            // With an empty list the click does nothing: no sound and no toggle.
            this.BindButtonToHandler(SelectAllSendButton, () =>
            {
                if (PhysicalInteractionScreen.SendFriendCollection.Count == 0)
                {
                    return;
                }
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
                this.SelectAllFunc(ScreenType.Send);
            });
            this.BindButtonToHandler(SelectAllReceiveButton, () =>
            {
                if (PhysicalInteractionScreen.ReceiveFriendCollection.Count == 0)
                {
                    return;
                }
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
                this.SelectAllFunc(ScreenType.Receive);
            });

            this.BindButtonToHandler(GetExtraLifeButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
                // The command is pushed straight into the GetExtraMaxLifeCmd stream.
                PhysicalInteractionScreen.GetExtraMaxLifeCmd.OnNext(new GetExtraMaxLifeCmdCommand()); 
            });

            this.BindButtonToHandler(SendAndReceiveButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");

                // Decided by the mode SwitchScreenType last stored, not read from the view model
                // directly.
                if (this.currentScreenType == ScreenType.Send)
                {
                    PhysicalInteractionScreen.ExecuteSendLifesCmd();
                }
                else
                {
                    PhysicalInteractionScreen.ExecuteReceiveLifesCmd();
                }
            });

            this.BindButtonToHandler(WatchAdsButton, () => 
            {
                // Disabling the Button component makes it ignore clicks for two seconds, after
                // which the timer re-enables it. The event is published before the watch-ads
                // command runs.
                this.WatchAdsButton.enabled = false;
				Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe(_ => {
					this.WatchAdsButton.enabled = true;
				});
				     
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");

                this.Publish(new PlayerEventCommand() { itemToEvent = EventItem.OnFreeLifeAds, attributes = null });

                PhysicalInteractionScreen.ExecuteWathchAdsCmd();
            }); 

            this.BindButtonToHandler(LinkFaceBookButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");

                // The waiting state is entered before the request is published, and both callbacks
                // leave it again.
                MenuService.Instance.EnterWaitingLinkFaceBookState(true); 
                this.Publish(new D_LinkFacebook()
                {
                    SuccessCallback = s =>
                    {
                        // 这是登录成功插件执行后的特殊返回值，用于执行数据恢复操作
                        PhysicalInteractionScreen.ExecuteQuitScreenCmd();
                        // The quit-screen command runs first; a data reload follows only for this
                        // return value.
                        if(s == "#need_reload") {
                            DataService.instance.Reload();
                        }
                        MenuService.Instance.EnterWaitingLinkFaceBookState(false);

                        PhysicalInteractionScreen.SucceededLinkFacebook = true;
                        this.Publish(new Noti_PostNotification()
                        {
                            Content = ScriptLocalization.Get("Noti/LOC_Noti_Link_FB_Success")
                        });

                        PhysicalInteractionScreen.SucceededLinkFacebook = true;
                        // The refresh command redraws the screen after the link flag is set.
                        PhysicalInteractionScreen.RefreshScreenCmd.OnNext(new RefreshScreenCmdCommand());

                    },
                    FailureCallback = (eStr, eCode) =>
                    {
                        MenuService.Instance.EnterWaitingLinkFaceBookState(false);
                        // For this code the login-path preference is stored as 1, a restart notice
                        // is posted and the application quits after four seconds. Any other code
                        // posts the localized failure text with the message and code appended.
                        if (eCode == 1012)
                        {
                            PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 1);
                            this.Publish(new Noti_PostNotification()
                            {
                                Content = "Please restart the game."
                            });
                            Observable.Timer(TimeSpan.FromSeconds(4)).Subscribe(s =>
                            {
                                Application.Quit();
                            });
                        }
                        else
                        {
                            this.Publish(new Noti_PostNotification()
                            {
                                Content = ScriptLocalization.Get("Noti/LOC_Noti_Link_FB_Failed") + eStr + " Code:" + eCode
                            });
                        }
                    }
                });
            });

            // Keeps currentScreenType, the switcher sprite, the animator and the button label in
            // step with the view-model property, whichever code changes it.
            PhysicalInteractionScreen.PhysicalScreenSendReceiveType.Property.Subscribe(t =>
            {
                if (t == PhysicalScreenSendReceiveType.Receive)
                {
                    this.SwitchScreenType(ScreenType.Receive);
                }
                else
                {
                    this.SwitchScreenType(ScreenType.Send);
                }
            });

            // OnLanguageChanged runs on every language change from here on.
            MenuService.Instance.ChangeLanguageEvent += OnLanguageChanged;

            UIExpandTool.AddLocalize(WatchAdsGetExtraCpText);

            // The initial ads text is formatted with AdsGetCpCount as its first argument.
            WatchAdsGetExtraCpText.text = string.Format(ScriptLocalization.Get("LOC_CN_Buy_BuyLives"), PhysicalInteractionScreen.AdsGetCpCount);
        }

        /// <summary>
        /// Runs after Bind. With ads unavailable, the ads controls are hidden and the layout is
        /// adjusted.
        /// </summary>
        public override void AfterBind()
        {
            base.AfterBind();
            if (MenuService.CanWatchAds == false)
            {
                this.SetWhenNoAds();
            }
        }

        #region Physical Data 
        public override void PhysicalTotalTimeChanged(int arg1)
        {
            if (TotalTimeText == null)
            {
                return;
            }

            // The value is in seconds and is shown as minutes and seconds with a leading slash;
            // for example 3600 becomes "/60:00" and 125 becomes "/02:05".
            TotalTimeText.text = string.Format("/{0:00}:{1:00}", arg1 / 60, arg1 % 60);
        }

        public override void PhysicalRemainTimeChanged(int arg1)
        {
            if (RemainTimeText == null)
            {
                return;
            }

            // Once lives are at or above the maximum there is no countdown, so "--:--" is shown
            // instead of the time.
            if (PhysicalInteractionScreen.PhysicalCurrentCount >= PhysicalInteractionScreen.PhysicalMaxCount)
            {
                RemainTimeText.text = "--:--";
            }
            else
            {
                RemainTimeText.text = string.Format("{0:00}:{1:00}", arg1 / 60, arg1 % 60);
            }
        }

        public override void PhysicalPeriodCutChanged(int arg1)
        {
            if (CutTimeText == null)
            {
                return;
            }

            // For example 30 gives "-30s".
            CutTimeText.text = string.Format("-{0}s", arg1);
        }

        public override void PhysicalExtraGroupCountChanged(int arg1)
        {
            if (ExtraGroupText == null)
            {
                return;
            }

            ExtraGroupText.text = "X" + arg1;
        }

        public override void PhysicalCurrentCountChanged(int arg1)
        {
            if (CurrentAmountText == null)
            {
                return;
            }

            // When the view model requests an animation, DOTween counts from OldCount up to
            // PhysicalCurrentCount over 0.8 seconds and rewrites the text on each step. On
            // completion it clears both flags and writes the final count, so the last frame always
            // matches the model.
            if (PhysicalInteractionScreen.NeedPlayCpAnim && !IsPlayingAnim)
            {
                int t = PhysicalInteractionScreen.OldCount;
                DOTween.To(() => t, v => { t = v; SetCpCountText(t); }, PhysicalInteractionScreen.PhysicalCurrentCount, 0.8f).OnComplete(() => 
                {
                    IsPlayingAnim = false;
                    PhysicalInteractionScreen.NeedPlayCpAnim = false;
                    SetCpCountText(PhysicalInteractionScreen.PhysicalCurrentCount);
                });
            }
            else
            {
                SetCpCountText(arg1);
            }
        }

        /// <summary>
        /// Guards the count tween and is reset in its OnComplete.
        /// </summary>
        private bool IsPlayingAnim = false;

        /// <summary>
        /// Writes the count with a smaller-size "/max" suffix and sets the bar fill. For example,
        /// count 3 with max 5 gives "3&lt;size=29&gt;/5&lt;/size&gt;" and a fill of 0.6. With max 0
        /// the fill is left unchanged, which avoids dividing by zero.
        /// </summary>
        private void SetCpCountText(int count)
        {
            CurrentAmountText.text = string.Format("{0}<size=29>/{1}</size>", count, PhysicalInteractionScreen.PhysicalMaxCount);
            if (PhysicalInteractionScreen.PhysicalMaxCount != 0)
            {
                CPProgressImage.fillAmount = (float)count / PhysicalInteractionScreen.PhysicalMaxCount;
            }
        }




        public override void FriendCountChanged(int arg1)
        {
            if (FriendCountText == null)
            {
                return;
            }

            FriendCountText.text = arg1 + string.Empty;

            // Maps the friend count to a piecewise-linear fill: each band between level thresholds
            // covers its own segment of the bar. For example, with FriendLevel1Count 10, a count
            // of 5 gives 0.16 * 0.5 + 0.14 = 0.22, and a count of 0 gives 0.14.
            if (arg1 <= PhysicalInteractionScreen.FriendLevel1Count)
            {
                FriendProgressImage.fillAmount = 0.16000001f * ((float)arg1 / PhysicalInteractionScreen.FriendLevel1Count) + 0.14f;
            }
            else if (PhysicalInteractionScreen.FriendLevel1Count < arg1 && arg1 <= PhysicalInteractionScreen.FriendLevel2Count)
            {
                FriendProgressImage.fillAmount = 0.15799999f * ((float)(arg1 - PhysicalInteractionScreen.FriendLevel1Count) / (PhysicalInteractionScreen.FriendLevel2Count - PhysicalInteractionScreen.FriendLevel1Count)) + 0.331f;
            }
            else if (PhysicalInteractionScreen.FriendLevel2Count < arg1 && arg1 <= PhysicalInteractionScreen.FriendLevel3Count)
            {
                FriendProgressImage.fillAmount = 0.16000003f * ((float)(arg1 - PhysicalInteractionScreen.FriendLevel2Count) / (PhysicalInteractionScreen.FriendLevel3Count - PhysicalInteractionScreen.FriendLevel2Count)) + 0.51f;
            }
            else if (PhysicalInteractionScreen.FriendLevel3Count < arg1 && arg1 <= PhysicalInteractionScreen.FriendLevel4Count)
            {
                FriendProgressImage.fillAmount = 0.16100001f * ((float)(arg1 - PhysicalInteractionScreen.FriendLevel3Count) / (PhysicalInteractionScreen.FriendLevel4Count - PhysicalInteractionScreen.FriendLevel3Count)) + 0.696f;
            }
            else 
            {
                // Counts beyond FriendLevel4Count fill the bar completely.
                FriendProgressImage.fillAmount = 1;
            }
        }

        public override void PhysicalCountPerGroupChanged(int arg1)
        {
            if (ExtraPerText == null)
            {
                return;
            }

            // For example 2 gives "+2".
            ExtraPerText.text = "+" + arg1;
        }


        /// <summary>
        /// Every change publishes ActiveBlackBGCmd for this screen. On opening, an interactable
        /// send switch means Receive is showing, so the mode is reset to Send. An update command is
        /// then issued, and the price label is rewritten only when NeedMoney differs.
        /// </summary>
        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
            this.Publish(new ActiveBlackBGCmd() { IsActive = arg1, ScreenType = typeof(PhysicalInteractionScreenViewModel) });
			
            if (arg1)
            {
                if(this.SwitchSendButton.interactable == true) {
                    PhysicalInteractionScreen.PhysicalScreenSendReceiveType.Value = PhysicalScreenSendReceiveType.Send;
                }
                PhysicalInteractionScreen.UpdatePhysicalScreenCmd.OnNext(new UpdatePhysicalScreenCmdCommand());
                if (needMoneyText.text != PhysicalInteractionScreen.NeedMoney)
                {
                    needMoneyText.text = PhysicalInteractionScreen.NeedMoney;
                }
            }
        }

        public override void PhysicalExtraCountChanged(int arg1)
        {
        }

        /// <summary>
        /// When the open animation ends the character is hidden. When the close animation ends the
        /// character rolls back in on the main screen. Any other flag is ignored.
        /// </summary>
        public override void GUIAnimationFlagChanged(string arg1)
        {
			switch (arg1) {
			case "Open_Ended":
				this.Publish(new RequestCharacterInGUICommand(){GUIHolderFlag = "Hide", AnimationSequenceFlag = "Hide"});
				break;
			case "Close_Ended":
				this.Publish(new RequestCharacterInGUICommand(){GUIHolderFlag = "MainScreen", AnimationSequenceFlag = "RollIn"});
				break;
			}
        }
        #endregion



        public override ViewBase ReceiveFriendCollectionCreateView(ViewModel viewModel)
        {
            // Both collections load the same "SendLifes" asset from the "guicanvas" bundle.
            return AssetBundleManager.GetAssetsWithView<PhysicalFriendItemView>("guicanvas", "SendLifes", viewModel);
        }

        public override void ReceiveFriendCollectionAdded(ViewBase view)
        {
            // Setting transform.parent keeps the world scale, so localScale is reset to one to fit
            // the content container.
            view.transform.parent = ReceivePCContent;
            view.transform.localScale = Vector3.one;
        }

        public override void ReceiveFriendCollectionRemoved(ViewBase view)
        {
            // Removing a row destroys its view object.
            GameObject.Destroy(view.gameObject);
        }



        public override ViewBase SendFriendCollectionCreateView(ViewModel viewModel)
        {
            return AssetBundleManager.GetAssetsWithView<PhysicalFriendItemView>("guicanvas", "SendLifes", viewModel);
        }

        public override void SendFriendCollectionAdded(ViewBase view)
        {
            view.transform.parent = SendPCContent;
            view.transform.localScale = Vector3.one;
        }

        public override void SendFriendCollectionRemoved(ViewBase view)
        {
            GameObject.Destroy(view.gameObject);
        }

		public GameObject SendLoading;
		public GameObject ReveiveLoading;
        /// <summary>
        /// Each loading indicator follows its flag; a missing object is skipped.
        /// </summary>
        public override void IsSendLoadingChanged(bool arg1)
        {
            if(SendLoading != null)
                SendLoading.SetActive(arg1);
        }

        public override void IsReceiveLoadingChanged(bool arg1)
        {
            if(ReveiveLoading != null)
                ReveiveLoading.SetActive(arg1);
        }

        /// <summary>
        /// Once linked, the send/receive button is shown and the link button hidden; before linking
        /// the reverse holds. The method returns early when SelectAllReceiveButton is null.
        /// </summary>
        public override void SucceededLinkFacebookChanged(bool arg1)
        {
            if (SelectAllReceiveButton == null)
            {
                return;
            }
            SendAndReceiveButton.gameObject.SetActive(arg1);
            LinkFaceBookButton.gameObject.SetActive(!arg1); 
        }
    }
}
