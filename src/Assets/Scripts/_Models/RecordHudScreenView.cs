/*
 * Drives the record playback HUD by reacting to the bound RecordHudScreen view model, where
 * property subscriptions and the generated *Changed overrides turn state into panel visibility,
 * animator flags, fill amounts and texts, and button handlers send commands back. Pause state goes
 * in a loop: the toggle writes IsPauseState, and its subscription runs the pause or play command
 * only once loading and payment are both complete. Bind wires handlers and property streams, and
 * AfterBind then finds the camera effect and hides the progress panels by zeroing their
 * CanvasGroup alpha until they are opened. Closing goes through CloseButton_Progress, which ends
 * in CloseExecuted tearing down scene effects before the stop command runs.
 */
using System;
using DG.Tweening;
using UniRx;
using Unity.Linq;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Bindings;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace RenleDor.AEX
{
    /// <summary>
    /// The serialized fields below are scene references assigned in the inspector; most methods
    /// dereference them without null checks, so each must be set on the prefab.
    /// </summary>
    public class RecordHudScreenView : RecordHudScreenViewBase
    {
        public UnityEngine.UI.Button StopButton;
        public UnityEngine.GameObject PayPanel;
        public UnityEngine.GameObject ProgressPanel;
        public UnityEngine.GameObject CompletePanel;
        public UnityEngine.UI.Text PlayerNameText;
        public UnityEngine.UI.Text RecordScoreText;
        public UnityEngine.UI.Button PayButton;
        public UnityEngine.UI.Button AdsButton;
        public UnityEngine.UI.Button UnLockAdsButton;
        public UnityEngine.UI.Toggle PauseToggle;
        public UnityEngine.Sprite playSprite;
        public UnityEngine.Sprite PauseSprite;
        public UnityEngine.UI.Button CloseButton_Progress;
        public UnityEngine.UI.Text LikeText;
        public UnityEngine.UI.Text PayText;
        public UnityEngine.UI.Button LikeButton;
        public UnityEngine.GameObject LoadingPanel;
        public UnityEngine.UI.Text PlaySpeed;
        public UnityEngine.GameObject Icon;
        public UnityEngine.UI.Button ChangeSpeedButton;
        public UnityEngine.GameObject AdsButtonContent;
        public UnityEngine.UI.Text AdsUnlockTimeText;
        public UnityEngine.Sprite Rec;
        public UnityEngine.Sprite RecTutorial;
        public UnityEngine.UI.Image RecImage;
        public UnityEngine.UI.Image StarsImage;
        public UnityEngine.UI.Image ShareProgress;
        public UnityEngine.UI.Button ShareButton;
        public UnityEngine.UI.Text LevelText;
        public MovieEffect movieEffect;
        public UnityEngine.GameObject RecLoop;
        public UnityEngine.Transform PlayProgressContent;
        public UnityEngine.Animator ProgressPanelAnimator;
        public UnityEngine.Animator ProgressAnimator;
        public UnityEngine.UI.Image ProgressImage;
        public UnityEngine.GameObject UnlockIcon;
        public UnityEngine.GameObject LockIcon;
        public UnityEngine.GameObject UserInfo;
        public UnityEngine.UI.Text WatchedCountText;
        public UnityEngine.UI.Text PlayerLineLevelText;
        public UnityEngine.UI.Image PlayerIcon;
        public UnityEngine.GameObject LevelNumContent;
        /// <summary>
        /// Animator parameter hash computed once at construction so SetProgresssPanel can set the
        /// bool by id instead of hashing the string on every call.
        /// </summary>
        public int OpenSwitcher = UnityEngine.Animator.StringToHash("OpenSwitcher");

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        /// <summary>
        /// A quit request is routed through the close button's own onClick, so it gets the same
        /// sound, cancel-share event and ExecuteClose path as a real tap.
        /// </summary>
        public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
        {
            base.QuitScreenCmdExecuted(command);
            // CanReceiveEvent is cleared in CloseExecuted, so a quit arriving while the screen is
            // already closing does not trigger the close a second time.
            if (RecordHudScreen.IsActive && RecordHudScreen.CanReceiveEvent)
            {
                this.CloseButton_Progress.onClick.Invoke();
            }
        }

        public override void Bind()
        {
            base.Bind();
            // Both children are looked up once here and captured by the closure, so the
            // IsWaitingAds subscription does not search the hierarchy on every change.
            var LoadingProgress = AdsButton.transform.FindChild("AdsContent/LoadingProgress").gameObject;
            var AdsImage = AdsButton.transform.FindChild("AdsContent/Image_ads").gameObject;
            RecordHudScreen.IsWaitingAds.Subscribe(b =>
            {
                // While waiting for an ad, the loading spinner shows in place of the ad image; the
                // two are always set to opposite states.
                LoadingProgress.SetActiveDetectSelf(b);
                AdsImage.SetActive(!b);
            });
            // Close handler: in share mode with nothing shared yet, it first reports a cancelled
            // share before ExecuteClose, so the event is only sent for closes that actually
            // abandon a pending share.
            this.BindButtonToHandler(CloseButton_Progress, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("CloseButton");
                if (RecordHudScreen.IsShareMode.Value)//点击关闭按钮
                {
                    if (RecordHudScreen.HaveSharedRecoding.Value == false)
                    {
                        Publish(new PlayerEventCommand()
                        {
                             itemToEvent = EventItem.OnCancelShareVideo,
                             attributes = new System.Collections.Generic.Dictionary<string, string>()
                             {
                                { "LevelID", RecordHudScreen.LevelID},
                                { "ShareType", "Reward"},
                                { "CancelPlace", "RecordXButton" },
                             }
                        });
                    }
                }
                RecordHudScreen.ExecuteClose();
            });
            // The same button is bound to both a command and a handler, so a tap sends the
            // pay-and-play command and also plays the click sound.
            this.BindButtonToCommand(PayButton, RecordHudScreen.RecordHudPayAndPlayCmd);
            this.BindButtonToHandler(PayButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
            });
            this.BindButtonToCommand(LikeButton, RecordHudScreen.RecordHudPrainseCmd);
            this.BindButtonToHandler(LikeButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
                // The like animation child is shown for 0.4 seconds and then hidden by a timer; it
                // is looked up by name each time, so the child must keep the name
                // Image_Like_Animation.
                LikeButton.transform.FindChild("Image_Like_Animation").gameObject.SetActive(true);
                Observable.Timer(TimeSpan.FromSeconds(0.4)).Subscribe(_ =>
                {
                    LikeButton.transform.FindChild("Image_Like_Animation").gameObject.SetActive(false);
                });
            });
            this.BindButtonToCommand(ChangeSpeedButton, RecordHudScreen.ChangeSpeedCmd);
            this.BindButtonToHandler(ChangeSpeedButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
            });
            // Single place where pause state takes effect. Commands run only when both
            // CompleteLoading and CompletePay are true; before that only the IsPause flag and the
            // icons change.
            RecordHudScreen.IsPauseState.Prop.Subscribe(b =>
            {
                if (b)
                {
                    RecordHudScreen.IsPause = true;
                    if (RecordHudScreen.CompleteLoading && RecordHudScreen.CompletePay)
                    {
                        RecordHudScreen.ExecuteRecordHudPauseCmd();
                    }
                }
                else
                {

                    if (RecordHudScreen.CompleteLoading && RecordHudScreen.CompletePay)
                    {
                        if (RecordHudScreen.PlayComplete == false)
                        {
                            RecordHudScreen.ExecuteRecordHudPlayCmd();
                        }
                        else
                        {
                            // If playback had already finished, pressing play clears PlayComplete
                            // and publishes a reset-and-play instead of resuming, so the record
                            // restarts from the start.
                            RecordHudScreen.PlayComplete = false;
                            Publish(new RP_ResetAndPlay());
                        }
                   }
                   RecordHudScreen.IsPause = false;
                }
                // The pause and play images are always opposite: the pause image shows while
                // playing (b false), the play image while paused.
                this.PauseToggle.transform.FindChild("PauseImage").gameObject.SetActive(!b);
                this.PauseToggle.transform.FindChild("PlayImage").gameObject.SetActive(b);

                // Together with the inequality check in the toggle handler, this stops the toggle
                // and the property from setting each other again in a loop.
                if (PauseToggle.isOn != b)
                PauseToggle.isOn = b;
            });
            // User taps on the toggle only write IsPauseState; the subscription above does the
            // actual pause or play work.
            this.BindToggleToHandler(PauseToggle, b =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
                if (RecordHudScreen.IsPauseState.Value != b)
                    RecordHudScreen.IsPauseState.Value = b;
            });
            RecordHudScreen.RecordProgressStateProp.Prop.Subscribe(SetProgressState);
            RecordHudScreen.LimitUnlockButtonProp.Subscribe(b =>
            {
                // Disables the Button component itself rather than its interactable flag, so taps
                // are ignored while the limit is active.
                UnLockAdsButton.enabled = !b;
            });
            this.BindButtonToHandler(UnLockAdsButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
                RecordHudScreen.ExecuteUnlockCurrentLevelAdsCmd();
            });
            this.BindButtonToHandler(ShareButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
                RecordHudScreen.ExecuteShareRecordCmd();
            });
            RecordHudScreen.CanClickShareButtonProp.Prop.Subscribe(SetCanClickPlayShareButton);
            // Share progress fill follows playback time as a ratio of total record time, e.g. 5 of
            // 20 seconds gives 0.25; when RecortTime is 0 the fill is left unchanged, which avoids
            // dividing by zero.
            RecordHudScreen.CureentTimeProperty.Subscribe(v =>
            {
                if (RecordHudScreen.RecortTime != 0)
                    ShareProgress.fillAmount = v / RecordHudScreen.RecortTime;
            });
            RecordHudScreen.ShowShareProgress.Prop.Subscribe(b =>
            {
                ActiveShareProgress(b);
            });
            RecordHudScreen.ActiveLoadingPanel.Prop.Subscribe(ActiveLoadingPanel);
            UIExpandTool.AddLocalize(LevelText);
            RecordHudScreen.ShowUnLockButtonIcon.Prop.Subscribe(ChangeUnlockButtonIcon);
            // The ad content is always hidden and the CN content shown at bind time, and the ads
            // button is wired to the CN pay command rather than to an ad.
            AdsButton.transform.FindChild("AdsContent").gameObject.SetActiveDetectSelf(false);
            AdsButton.transform.FindChild("CNContent").gameObject.SetActiveDetectSelf(true);
            this.BindButtonToHandler(AdsButton, () =>
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
                RecordHudScreen.ExecuteCNPayRecordCmd();
            });
        }

        /// <summary>
        /// Exactly one of the unlocked and locked icons is active for any value of the flag.
        /// </summary>
        private void ChangeUnlockButtonIcon(bool ShowUnlockIcon)
        {
            if (ShowUnlockIcon)
            {
                UnlockIcon.SetActiveDetectSelf(true);
                LockIcon.SetActiveDetectSelf(false);
            }
            else
            {
                UnlockIcon.SetActiveDetectSelf(false);
                LockIcon.SetActiveDetectSelf(true);
            }
        }


        public override void AfterBind()
        {
            base.AfterBind();
            // The camera effect is found by a fixed scene path; IsActiveChanged only toggles it
            // when it was found.
            movieEffect = GameObject.Find("_MapSceneRoot/Main Camera").GetComponent<MovieEffect>();
            // Both panels start fully transparent; SetProgresssPanel and SetPlayProgress set alpha
            // back to 1 when they open them, while closing leaves alpha for the animators to
            // handle.
            ProgressPanel.GetComponent<CanvasGroup>().alpha = 0;
            ProgressAnimator.gameObject.GetComponent<CanvasGroup>().alpha = 0;
            RecordHudScreen.ShowUnlockAdsButtonProp.Subscribe(b =>
            {
                ShowUnLockButton(b);
            });
            RecordHudScreen.AdsRemainTimeProp.Subscribe(b =>
            {
                SetRemainTimeText(b);
            });
            RecordHudScreen.ShowCurrentLevelNumProp.Subscribe(b =>
            {
                SetLevelNumContent(b);
            });
        }

        /// <summary>
        /// When playback finishes, playback is paused; outside share mode it restarts after one
        /// second, but only if the screen is still active, so a closed screen does not start
        /// replaying.
        /// </summary>
        public override void PlayCompleteChanged(bool arg1)
        {
            if (arg1)
            {
                RecordHudScreen.ExecuteRecordHudPauseCmd();
                if (RecordHudScreen.IsShareMode.Value == false)
                {
                    Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
                    {
                        if (RecordHudScreen.IsActive)
                        {
                            Publish(new RP_ResetAndPlay());
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Showing is immediate. Hiding plays the IsOut trigger and deactivates after 0.3 seconds
        /// to let the exit animation run; if the object is already inactive nothing happens.
        /// </summary>
        public void ActiveShareProgress(bool active)
        {
            if (active)
            {
                ShareProgress.gameObject.SetActiveDetectSelf(true);
            }
            else if (ShareProgress.gameObject.activeSelf)
            {
                ShareProgress.GetComponent<Animator>().SetAnimatorTriggerWithEnable("IsOut", true);
                Observable.Timer(TimeSpan.FromSeconds(0.3)).Subscribe(_ =>
                {
                    ShareProgress.gameObject.SetActive(false);
                });
            }
        }

        public void SetSharePlayProgress(float progress)
        {
            ShareProgress.fillAmount = progress;
        }

        /// <summary>
        /// Drives the Close bool with the inverse of active; opening also restores the alpha that
        /// AfterBind set to 0.
        /// </summary>
        private void SetPlayProgress(bool active)
        {
            ProgressAnimator.SetAnimatorBoolWithEnableAndValue("Close", !active, true);
            if (active)
                ProgressAnimator.gameObject.GetComponent<CanvasGroup>().alpha = 1;
        }

        public override void PlayerNameChanged(string arg1)
        {
            this.PlayerNameText.text = arg1;
        }

        private void SetProgresssPanel(bool active)
        {
            // Uses the precomputed OpenSwitcher hash; true opens the panel and makes it visible
            // again.
            ProgressPanelAnimator.SetAnimatorBoolWithEnableAndValue(OpenSwitcher, active, true);
            if (active)
                ProgressPanel.GetComponent<CanvasGroup>().alpha = 1;
        }

        /// <summary>
        /// Enabled: the child animator runs and both images fade to full alpha over 0.3 seconds.
        /// Disabled: the animator stops and both images snap to half alpha at once. Child names
        /// Image1, Image and Image1/Image (1) must exist.
        /// </summary>
        public void SetCanClickPlayShareButton(bool canShare)
        {
            ShareButton.interactable = canShare;
            this.ShareButton.transform.FindChild("Image1").GetComponent<Animator>().enabled = canShare;
            var aniImage = ShareButton.transform.FindChild("Image").GetComponent<Image>();
            var image = ShareButton.transform.FindChild("Image1/Image (1)").GetComponent<Image>();
            if (canShare)
            {
                ShortcutExtensions46.DOFade(aniImage, 1, 0.3f);
                ShortcutExtensions46.DOFade(image, 1, 0.3f);
            }
            else
            {
                aniImage.color = new Color(1, 1, 1, 0.5f);
                image.color = new Color(1, 1, 1, 0.5f);
            }
        }

        public override void CompletePayChanged(bool arg1)
        {
           
            // Unpaid: the pay panel opens and the progress panel stops taking raycasts, so taps
            // reach the pay panel instead of the controls beneath it.
            if (arg1 == false)
            {
                PayPanel.gameObject.SetActive(true);
                PayPanel.GetComponent<Animator>().SetAnimatorBoolWithEnable("Close", false, true);
                ProgressPanel.GetComponent<CanvasGroup>().blocksRaycasts = false;
            }
            else
            {
                PayPanel.GetComponent<Animator>().SetAnimatorBoolWithEnable("Close", true, true);
                // After payment the pay button is disabled for one second, the time given to the
                // close animation, so a second tap cannot send the pay command again; then it is
                // re-enabled and the panel deactivated.
                PayButton.enabled = false;
                Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ =>
                {
                    PayButton.enabled = true;
                    PayPanel.gameObject.SetActive(false);
                });
                ProgressPanel.GetComponent<CanvasGroup>().blocksRaycasts = true;
            }
            // Playback progress is shown only once payment is complete and hidden otherwise.
            SetPlayProgress(arg1);
        }

        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
            // Every activation change resets the toggle to the play position.
            PauseToggle.isOn = false;

            RecLoop.SetActive(arg1);
            if (arg1 == false)
            {
                PayPanel.SetActiveDetectSelf(false);
                // On deactivation the pay panel is hidden and the loading flag cleared through the
                // view model, so the ActiveLoadingPanel subscription also hides the loading panel.
                RecordHudScreen.ActiveLoadingPanel.Value = false;
            }
            else
            {
                CloseButton_Progress.gameObject.SetActive(true);
            }
            if (movieEffect != null)
                movieEffect.enabled = arg1;
            // Close button scale is 0.7 while active and zero while inactive, which hides it
            // without deactivating it.
            CloseButton_Progress.transform.localScale = arg1 ? new UnityEngine.Vector3(0.7f, 0.7f, 1) : UnityEngine.Vector3.zero;
        }

        public override void IsHaveLikeChanged(bool arg1)
        {
            // Liking is possible only when this record has not been liked yet and is not the
            // player's own.
            LikeButton.interactable = !arg1 && !RecordHudScreen.IsSelf;
   
        }

        public override void LikeCountChanged(int arg1)
        {
            if (LikeText != null)
                LikeText.text = arg1 + string.Empty;
        }

        /// <summary>
        /// Intentionally empty: the playing state needs no UI change here.
        /// </summary>
        public override void IsPlayingChanged(int arg1)
        {
        }

        /// <summary>
        /// Showing assumes LoadingPanel is assigned; hiding checks it for null first.
        /// </summary>
        public void ActiveLoadingPanel(bool active)
        {
            if (active)
                LoadingPanel.SetActive(true);
            else if (LoadingPanel != null)
                LoadingPanel.SetActive(false);
        }

        public override void IsLoadingChanged(bool arg1)
        {
            // While loading, the pay panel is hidden and the progress panel closed; once loading
            // ends the progress panel opens.
            if (arg1)
            {
                PayPanel.SetActive(false);
            }
            SetProgresssPanel(!arg1);
        }

        public override void CureentTimeChanged(float arg1)
        {
            // Fill is a ratio of current to total time, e.g. 7.5 of 30 seconds gives 0.25; with a
            // total of 0 it stays at 0 instead of dividing by zero.
            if (RecordHudScreen.RecortTime == 0)
            {
                ProgressImage.fillAmount = 0;
            }
            else
            {
                ProgressImage.fillAmount = arg1 / RecordHudScreen.RecortTime;
            }
        }

        public override void RecordReleaseTimeChanged(string arg1)
        {
        }

        public override void RecordSpeedChanged(float arg1)
        {
            // Shown as the raw float followed by x, e.g. 1.5 becomes "1.5x".
            PlaySpeed.text = arg1 + "x";
        }

        /// <summary>
        /// Chooses which of the four controls show for each state: Other and NotSupport show like
        /// but not share, Self shows share but not like, Tutorial shows neither, Shared hides all
        /// four. Any other value changes nothing, but the row is still laid out again.
        /// </summary>
        public void SetProgressState(RecordProgressState state)
        {
            switch (state)
            {
                case RecordProgressState.Other:
                    LikeButton.gameObject.SetActive(true);
                    ShareButton.gameObject.SetActive(false);
                    PauseToggle.gameObject.SetActive(true);
                    ChangeSpeedButton.gameObject.SetActive(true);
                    break;
                case RecordProgressState.Self:
                    LikeButton.gameObject.SetActive(false);
                    ShareButton.gameObject.SetActive(true);
                    PauseToggle.gameObject.SetActive(true);
                    ChangeSpeedButton.gameObject.SetActive(true);
                    break;
                case RecordProgressState.Shared:
                    LikeButton.gameObject.SetActive(false);
                    ShareButton.gameObject.SetActive(false);
                    PauseToggle.gameObject.SetActive(false);
                    ChangeSpeedButton.gameObject.SetActive(false);
                    break;
                case RecordProgressState.Tutorial:
                    LikeButton.gameObject.SetActive(false);
                    ShareButton.gameObject.SetActive(false);
                    PauseToggle.gameObject.SetActive(true);
                    ChangeSpeedButton.gameObject.SetActive(true);
                    break;
                case RecordProgressState.NotSupport:
                    LikeButton.gameObject.SetActive(true);
                    ShareButton.gameObject.SetActive(false);
                    PauseToggle.gameObject.SetActive(true);
                    ChangeSpeedButton.gameObject.SetActive(true);
                    break;
            }
            // Visibility changed, so the active controls are centered again.
            ContentPosition();
        }

        /// <summary>
        /// Lays out active children of PlayProgressContent in a row 120 units apart, centered on x
        /// = 0, keeping each child's y. With three active: -120, 0, 120; with two: -60, 60; with
        /// one: 0. Inactive children keep their position, and with none active it returns early.
        /// </summary>
        public void ContentPosition()
        {
            var count = 0;
            for (int i = 0; i < PlayProgressContent.childCount; i++)
            {
                if (PlayProgressContent.GetChild(i).gameObject.activeSelf)
                {
                    count++;
                }
            }
            if (count == 0) return;
            int IsActiveChildCount = 0;
            for (int i = 0; i < PlayProgressContent.childCount; i++)
            {
                var t = PlayProgressContent.GetChild(i);
                if (t.gameObject.activeSelf)
                {
                    // IsActiveChildCount is incremented after use, so the first active child gets
                    // index 0 and the leftmost slot.
                    t.rectTransform().anchoredPosition = new Vector2((-60 * (count - 1) + 120 * IsActiveChildCount++), t.rectTransform().anchoredPosition.y);
                }
            }
        }

        /// <summary>
        /// In tutorial the player info is hidden and the tutorial sprite used; SetNativeSize
        /// resizes the image because the two sprites may differ in size.
        /// </summary>
        public override void IsTutorialChanged(bool arg1)
        {
            UserInfo.SetActiveDetectSelf(!arg1);
            RecImage.sprite = (!arg1) ? Rec : RecTutorial;
            RecImage.SetNativeSize();
        }

        public override void NeedTicketChanged(int arg1)
        {
            // The ticket count is written to the pay button's child named Text.
            this.PayButton.transform.FindChild("Text").GetComponent<Text>().text = arg1 + string.Empty;
        }

        /// <summary>
        /// Intentionally empty: the skin id is only read when the player icon is set in
        /// ChangeIconCmdExecuted.
        /// </summary>
        public override void SkinIdChanged(int arg1)
        {

        }

        public override void ScoreChanged(int arg1)
        {
            RecordScoreText.text = arg1.ToString();
        }

        public override void StarsCountChanged(int arg1)
        {
            SetStarImage(arg1);
        }

        /// <summary>
        /// Zero stars hides the image; any other count shows it, loads the matching sprite and
        /// resizes the image to that sprite.
        /// </summary>
        private void SetStarImage(int StarCount)
        {
            if (StarCount == 0)
            {
                StarsImage.gameObject.SetActiveDetectSelf(false);
            }
            else
            {
                StarsImage.gameObject.SetActiveDetectSelf(true);
                Stopwatch st = new Stopwatch();
                st.Start();
                SetSprite(StarCount);
                st.Stop();
                // Logs how long the sprite swap took, in milliseconds, for profiling.
                Debug.Log("<color=yellow>替换图片需要时间</color>" + st.ElapsedMilliseconds);
                StarsImage.SetNativeSize();
            }

        }

        /// <summary>
        /// Counts 1 to 5 each load a fixed sprite by name from the guiimages bundle; any other
        /// value leaves the current sprite unchanged.
        /// </summary>
        private void SetSprite(int StarCount)
        {
            switch (StarCount)
            {
                case 1:
                    StarsImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateIcon-Star_1", typeof(Sprite), "Artworks") as Sprite;
                    break;
                case 2:
                    StarsImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateIcon-Star_2", typeof(Sprite), "Artworks") as Sprite;
                    break;
                case 3:
                    StarsImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateIcon-Star_3", typeof(Sprite), "Artworks") as Sprite;
                    break;
                case 4:
                    StarsImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateIcon-Star_6", typeof(Sprite), "Artworks") as Sprite;
                    break;
                case 5:
                    StarsImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateIcon-Star_7", typeof(Sprite), "Artworks") as Sprite;
                    break;
            }
        }

        public override void WatchedCoundChanged(int arg1)
        {
            WatchedCountText.text = arg1.ToString();
        }

        public override void PlayerLineLevelChanged(int arg1)
        {
            PlayerLineLevelText.text = arg1.ToString();
        }

        /// <summary>
        /// Without a PlayfabID nothing changes. When no picture for that id is stored locally, the
        /// skin image is used with the default material; otherwise the picture is requested and the
        /// callbacks set the icon later.
        /// </summary>
        public override void ChangeIconCmdExecuted(ChangeIconCmdCommand command)
        {
            if (RecordHudScreen.PlayfabID == null)
                return;
            if (!PlayFabService.Instance.IsLocalContainFacebookPicture(RecordHudScreen.PlayfabID))
            {
                PlayerIcon.sprite = DataService.instance.GetShellSkinImageWithShellID(RecordHudScreen.SkinId);
                if (PlayerIcon.material != null)
                {
                    PlayerIcon.material = null;
                }
                return;
            }
            PF_RetrieveFBUserPicture pirc = new PF_RetrieveFBUserPicture();
            pirc.PlayFabId = RecordHudScreen.PlayfabID;
            pirc.SuccessCallback = s =>
            {
                // On success the sprite comes from the cached picture dictionary keyed by the
                // returned value, and the shared icon material is applied unless it is already in
                // place, compared by instance id.
                PlayerIcon.sprite = FacebookService.Instance.cached_user_picture_texs[s];
                if (PlayerIcon.material.GetInstanceID() != LeaderboardScreenView.IconMaterialID)
                {
                    PlayerIcon.material = LeaderboardScreenView.IconMaterial;
                }

            };
            pirc.FailureCallback = f =>
            {
                // On failure the icon falls back to the skin image and default material, matching
                // the no-local-picture case above.
                PlayerIcon.sprite = DataService.instance.GetShellSkinImageWithShellID(RecordHudScreen.SkinId);
                if (PlayerIcon.material != null)
                {
                    PlayerIcon.material = null;
                }
            };
            DataService.instance.Publish(pirc);
        }

        public override void LevelNumChanged(int arg1)
        {
            // Builds the label from the localized level word and the number, e.g. level 12 becomes
            // that word followed by " 12".
            LevelText.text = string.Format("{0} {1}", I2.Loc.ScriptLocalization.Get("LOC_General_Level"), arg1.ToString());
        }
        public void SetRemainTimeText(TimeSpan Time)
        {
            // Shows hours, minutes and seconds as two digits each, e.g. 2 h 3 min 4 s becomes
            // "02:03:04"; TimeSpan.Hours stays within 0 to 23, so whole days are not shown.
            AdsUnlockTimeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", Time.Hours, Time.Minutes, Time.Seconds);
        }

        /// <summary>
        /// Exactly one of the ads button and the unlock button is active at a time.
        /// </summary>
        public void ShowUnLockButton(bool show)
        {
            if (show)
            {
                AdsButton.gameObject.SetActive(false);
                UnLockAdsButton.gameObject.SetActive(true);
            }
            else
            {
                AdsButton.gameObject.SetActive(true);
                UnLockAdsButton.gameObject.SetActive(false);
            }
        }

        public void SetLevelNumContent(bool show)
        {
            LevelNumContent.SetActiveDetectSelf(show);
        }

        /// <summary>
        /// Runs only while active and clears IsActive first, so a second close is ignored.
        /// </summary>
        public override void CloseExecuted(CloseCommand command)
        {
            if (RecordHudScreen.IsActive)
            {
                RecordHudScreen.IsActive = false;
                // Destroys the level's prohibited-zone object and every cloned star bubble
                // particle, so no effects from the replay remain in the scene.
                var destroyParticleContainer = GameObject.Find("_MapSceneRoot").transform.FindChild("GameWorld/LevelContainer/ProhibitedZone");
                if (destroyParticleContainer != null)
                    destroyParticleContainer.gameObject.Destroy();
                foreach (ParticleSystem p in GameObject.FindObjectsOfType<ParticleSystem>())
                {
                    if (p.gameObject.name == "ig_star_bubble_arrived_particle(Clone)")
                        GameObject.Destroy(p.gameObject);
                }
                RecordHudScreen.ShowShareProgress.Value = false;
                SetProgresssPanel(false);
                SetPlayProgress(false);
                // Clearing CanReceiveEvent stops QuitScreenCmdExecuted from invoking the close
                // button again during the shutdown.
                RecordHudScreen.CanReceiveEvent = false;
                PayPanel.SetActiveDetectSelf(false);
                RecordHudScreen.ActiveLoadingPanel.Value = false;
                CloseButton_Progress.gameObject.SetActive(false);
                // The stop command is delayed by 0.4 seconds, after the panels start closing.
                Observable.Timer(TimeSpan.FromSeconds(0.4)).Subscribe(_ =>
                {
                    RecordHudScreen.ExecuteRecordHudStopCmd();
                });
            }
        }
    }
}
