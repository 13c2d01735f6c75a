/*
 * Drives the win screen shown after a level is cleared: it wires the buttons to the screen's
 * commands, resets and then animates the score, power and star read-outs, and plays the
 * fly-to-target effects for XP items, the reward box and the record ticket. The view model's
 * InitWinScreenData command calls InitWinScreenView, which starts PlayStarAnim and a chain of
 * timers. Those timers share a timeline: stars appear at 1, 1.5 and 2 seconds, the S badge at 2.2
 * seconds, and the score tween runs from 1 to 3 seconds. Bind must run before AfterBind and before
 * any data command, because it looks up the S images and the spawn pool that later steps use.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.Kernel;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;

using System;
using System.Collections;

using System.Collections.Generic;

using PathologicalGames;

using DG.Tweening;
using UniRx;
using System.Threading;
using DarkTonic.MasterAudio;
using I2.Loc;


namespace RenleDor.AEX
{    
    public class WinScreenView : WinScreenViewBase
    {
        public GameObject ScoreSContent;
        public GameObject SPlus;
        public Button MainMenuButton;
        public Button NextButton;
        public Button ReplayButton;
        public Button WatchRecordButton;
        public Button ShareRecordButton;
        public GameObject[] Stars;
        public GameObject GrayStars;
        public GameObject[] StarsPos;
        public Text text_StarScroe;
        public Text text_GameScore;
        public Text text_OneLineScore;
        public Text text_GameStep;
        public Text text_GameTime;
        public Text text_GameLevelName;
        public Text text_ComboScore;
        public Text BestScore;
        public Image ASlider;
        public Image BSlider;
        public Image CSlider;
        public Text AText;
        public Text BText;
        public Text CText;
        public GameObject BoxImage;
        public GameObject Content;
        public GameObject BoxTarget;
        public Transform Container;
        public GameObject SImage;
        public GameObject SPImage;
        public GameObject winEffect;

        public SpawnPool spawnPool;
        public Text PowerAText;
        public Text PowerBText;
        public Text PowerCText;
        public GameObject BestCup;
        public ParticleSystemRenderer NeedActiveParticle;

        /// <summary>
        /// Cached last star level given to SetStarImage; starts at -1 so that the first call always
        /// applies, even for a level of 0.
        /// </summary>
        private int CurrentStarCount = -1;

        private float time;
        public GameObject XpPrefab;
        public Transform XPTarget;
        public Transform PropParent;
        public Image BestStarImage;
        public GameObject Phytical;
        public Transform TicketFlyTarget;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            
        }

        /// <summary>
        /// Quitting is routed through a simulated main menu click, so it runs the same
        /// WinMainMenuCmd path as pressing the button.
        /// </summary>
        public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
        {
            base.QuitScreenCmdExecuted(command);
            MainMenuButton.onClick.Invoke();
        }

        public override void Bind()
        {
            base.Bind();
            // Both S images are found by child path under the screen container; InitWinScreenView
            // and its timers use them, so they have to be set before that runs.
            SImage = ScreenUIContainer.transform.FindChild("Image_Score_S").gameObject;
            SPImage = ScreenUIContainer.transform.FindChild("Image_Score_S/Image").gameObject;
            MainMenuButton.BindButtonToCommand(WinScreen.WinMainMenuCmd);
            NextButton.BindButtonToCommand(WinScreen.WinNextCmd);
            ReplayButton.BindButtonToCommand(WinScreen.WinReplayCmd);
            // The watch button is disabled for one second after each press, so rapid clicks run
            // the watch-record command only once in that window.
            WatchRecordButton.BindButtonToHandler(() =>
            {
                WatchRecordButton.enabled = false;
                WinScreen.ExecuteWinWatchRecordCmd();
                Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(_ => WatchRecordButton.enabled = true);
            });
            // The share button is bound to the same watch-record command, but without the
            // one-second lock.
            ShareRecordButton.BindButtonToCommand(WinScreen.WinWatchRecordCmd);
            // The pool must already be registered with PoolManager under this key; AddnNewItem
            // spawns and despawns the XP items through it.
            spawnPool = PoolManager.Pools["UIPool"];

            // When the tii section with this id begins, the leaderboard view model is set to
            // ignore events; the end handler below lifts this when its own id ends.
            WinScreen.tiiService.On_TiiSectionBegin += (id) =>
            {
                switch (id)
                {
                    case "ts1ex3-1.firstwin1":
                        var leadboardVM = WinScreen.menuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel));
                        leadboardVM.CanReceiveEvent = false;
                        leadboardVM.ReceiveEventLock = true;
                        break;
                }
            };
            WinScreen.tiiService.On_TiiSectionEnd += (id) =>
            {
                switch (id)
                {
                    case "ts1ex3-2.firstwin2":
                        var leadboardVM = WinScreen.menuService.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel));
                        leadboardVM.ReceiveEventLock = false;
                        leadboardVM.CanReceiveEvent = true;
                        break;
                }
            };
            // Each value of ShowRewardRecordButton, including later changes such as the one made
            // in GetRecordRewardCmdExecuted, toggles the share and watch buttons through
            // SetRecordButton.
            WinScreen.ShowRewardRecordButton.Prop.Subscribe(SetRecordButton);
        }

        public override void AfterBind()
        {
            base.AfterBind();
            // A sorting order of 100 draws the falling-leaves particles above lower-ordered
            // renderers in the same sorting layer.
            ScreenUIContainer.transform.FindChild("CFX3_FallingLeaves_Large").GetComponent<ParticleSystemRenderer>().sortingOrder = 100;
            // Phytical and winEffect both refer to the same particle object; IsActiveChanged shows
            // and hides it through Phytical.
            Phytical = ScreenUIContainer.transform.FindChild("CFX3_FallingLeaves_Large").gameObject;
            winEffect = ScreenUIContainer.transform.FindChild("CFX3_FallingLeaves_Large").gameObject;
            //设置text_GameLevelName更新字体
            if (text_GameLevelName != null && text_GameLevelName.GetComponent<Localize>() == null)
            {
                // The component is added only when it is missing, so running AfterBind again does
                // not stack Localize components.
                Localize localize = text_GameLevelName.gameObject.AddComponent<Localize>();
                localize.SecondaryTerm = "LOC_FONT";
            }
        }

        //设置按钮
        public void SetRecordButton(bool canShare)
        {
            // The ticket child is turned on only in the share case; in the other case the whole
            // share button is hidden, so its ticket is not visible either.
            if (canShare)
            {
                UIExpandTool.SetActiveDetectSelf(ShareRecordButton.gameObject, true);
                UIExpandTool.SetActiveDetectSelf(ShareRecordButton.transform.FindChild("ticket").gameObject, true);
                UIExpandTool.SetActiveDetectSelf(WatchRecordButton.gameObject, false);
            }
            else
            {
                UIExpandTool.SetActiveDetectSelf(ShareRecordButton.gameObject, false);
                UIExpandTool.SetActiveDetectSelf(WatchRecordButton.gameObject, true);
            }
        }

        [ContextMenu("飞宝箱")]
        public void FlyBox()
        {
            // The original box plays its ready animation at 0.5 s, while a clone starts its fly
            // animation at once and takes over the flight at 1 s.
            Observable.Timer(TimeSpan.FromSeconds(0.5)).Subscribe
            (_ =>
            {
                BoxImage.GetComponent<Animator>().SetTrigger("RedyFly");
            });
          
            GameObject targetbox = UnityEngine.Object.Instantiate(BoxImage.gameObject);
            targetbox.SetActive(true);
            targetbox.GetComponent<Animator>().SetTrigger("Fly");
            Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(t_ =>
            {
                BoxImage.gameObject.SetActive(false);
                // The clone is re-parented to Container and placed on the hidden original, so it
                // starts its flight from where the box was shown.
                targetbox.transform.parent = Container;
                targetbox.transform.position = BoxImage.transform.position;
                targetbox.transform.localScale = Vector3.one;
                MasterAudio.PlaySound("StarCollected2");
                // The clone follows a curved path to BoxTarget in 0.8 s and sparks on arrival. It
                // sparks again 2 s later and is destroyed 0.3 s after that, about 4.1 s after
                // FlyBox was called.
                targetbox.transform.DOPath(GeneralFlyManager.GetPath(targetbox.transform.position, BoxTarget.transform.position, -0.2f), 0.8f, PathType.CatmullRom, PathMode.Sidescroller2D).SetEase(Ease.OutSine).OnComplete(delegate ()
                {
                    targetbox.GetComponent<Animator>().SetTrigger("PlaySpark");

                    Observable.Timer(TimeSpan.FromSeconds(2f)).Subscribe(l =>
                    {
                        targetbox.GetComponent<Animator>().SetTrigger("PlaySpark");
                        Observable.Timer(TimeSpan.FromSeconds(0.3)).Subscribe(_ =>
                        {
                            GameObject.Destroy(targetbox);
                        });

                    });
                });
            });
        }

        public void InitWinScreenView()
        {
            
            time = 0;
            
            print("InitWinScreenVie!!!!!!!!!!!!");
            // Each label shows current power over the amount needed for compound index 0, 1 or 2,
            // for example "12/50".
            AText.text = string.Format("{0}/{1}", DataService.instance.UserCommonInfo.GAPower, DataService.instance.GetCompoundNeedPower(0));
            BText.text = string.Format("{0}/{1}", DataService.instance.UserCommonInfo.GBPower, DataService.instance.GetCompoundNeedPower(1));
            CText.text = string.Format("{0}/{1}", DataService.instance.UserCommonInfo.GCPower, DataService.instance.GetCompoundNeedPower(2));

            // All counters are reset to 0 first, so the tweens below count up from zero and do not
            // show the previous round's values during the one-second delay.
            text_GameScore.text = 0.ToString();
            text_GameTime.text = 0.ToString();
            text_ComboScore.text = 0.ToString();
            text_GameStep.text = 0.ToString();
            text_StarScroe.text = 0.ToString();
            text_OneLineScore.text = 0.ToString();

            PowerAText.text = 0.ToString();
            PowerBText.text = 0.ToString();
            PowerCText.text = 0.ToString();

            ASlider.fillAmount = WinScreen.GetPAFillAmount();
            BSlider.fillAmount = WinScreen.GetPBFillAmount();
            CSlider.fillAmount = WinScreen.GetPCFillAmount();

            BestScore.text = WinScreen.BestScore + string.Empty;
            // A tie counts as a best: with a best score of 500 and a game score of 500, the cup is
            // shown.
            BestCup.SetActive(WinScreen.BestScore <= WinScreen.GameScore);

            // Counting starts after one second. The game score counts for dt*2 (2 s); every other
            // counter takes dt (1 s). Each tweened float is cut to int for display.
            Observable.Timer(TimeSpan.FromMilliseconds(1000)).Subscribe(_ =>
            {
                var dt = 1f;
                DOTween.To(v =>
                {
                    text_GameScore.text = ((int)v).ToString();

                }, 0, WinScreen.GameScore, dt * 2.0f);
                DOTween.To(v =>
                {
                    text_GameTime.text = ((int)v).ToString();

                }, 0, WinScreen.GameTime, dt);
                DOTween.To(v =>
                {
                    text_ComboScore.text = ((int)v).ToString();

                }, 0, WinScreen.ComboScore, dt);
                DOTween.To(v =>
                {
                    text_OneLineScore.text = ((int)v).ToString();
                }, 0, WinScreen.OneLineScore, dt);
                DOTween.To(v =>
                {
                    text_GameStep.text = ((int)v).ToString();

                }, 0, WinScreen.GameStep, dt);
                DOTween.To(v =>
                {
                    text_StarScroe.text = ((int)v).ToString();
                }, 0, WinScreen.GameStarScore, dt);
                DOTween.To(v =>
                {
                    PowerAText.text = string.Format("+{0}", (int)v);

                }, 0, WinScreen.GameA, dt);
                DOTween.To(v =>
                {
                    PowerBText.text = string.Format("+{0}", (int)v);

                }, 0, WinScreen.GameB, dt);
                DOTween.To(v =>
                {
                    PowerCText.text = string.Format("+{0}", (int)v);

                }, 0, WinScreen.GameC, dt);

                // The scoring loop is stopped after dt*2 seconds, when the game score tween ends;
                // the new-record sound then plays on the same best-or-tie rule as the cup.
                MasterAudio.PlaySound("Scoring", 1f, 1f, 0f, null, true);
                Observable.Timer(TimeSpan.FromSeconds(dt * 2)).Subscribe(nr_ =>
                {
                    MasterAudio.StopAllOfSound("Scoring");
                    if (WinScreen.BestScore <= WinScreen.GameScore)
                    {
                        MasterAudio.PlaySound("NewRecord");
                    }
                });
            });
            text_GameLevelName.text = WinScreen.GameLevelName;
            SImage.SetActive(false);
            // The plus image is set up front, but the S badge that holds it stays hidden until the
            // timer below fires.
            SPImage.SetActive(WinScreen.IsGreatS);
            
            PlayStarAnim();
            GrayStars.SetActive(true);
            // The S badge appears at 2.2 s, just after the third star's 2 s slot in PlayStarAnim.
            // The colored stars are cleared 0.1 s later, so they are not left showing under the
            // badge.
            if (WinScreen.IsS || WinScreen.IsGreatS)
            {
                Observable.Timer(TimeSpan.FromSeconds(2.2)).Subscribe(_ =>
                {
                    Observable.Timer(TimeSpan.FromSeconds(0.1)).Subscribe(l =>
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            Stars[i].SetActive(false);
                        }
                        GrayStars.SetActive(false);
                    });
                    SImage.SetActive(true);
                    GrayStars.SetActive(false);
                    if (WinScreen.IsGreatS)
                    {
                        var animator = SImage.GetComponent<Animator>();
                        // An animator that is not initialized yet is rebound, so it has a state
                        // machine in place before it is enabled and given the trigger.
                        if (animator.isInitialized == false)
                        {
                            animator.Rebind();
                        }
                        animator.enabled = true;
                        animator.SetTrigger("IsPlus");
                        // The great-S case uses the trigger "IsPlus" and a slightly different
                        // third argument (1.1 instead of 1) for the same sound.
                        MasterAudio.PlaySound("NewRecord", 1f, 1.1f, 0.5f);
                        
                    }
                    else
                    {
                        var animator = SImage.GetComponent<Animator>();
                        if (animator.isInitialized == false)
                        {
                            animator.Rebind();
                        }
                        animator.enabled = true;
                        animator.SetTrigger("IsS");
                        MasterAudio.PlaySound("NewRecord", 1f, 1f, 0.5f);
                    }
                });
            }
            // Runs after the timers are scheduled but before any fires, so the best-star icon
            // updates at once.
            SetStarImage(WinScreen.LastStarLevel);
        }

        private void SetStarImage(int StarCount)
        {
            // Repeated calls with the same count return early, so the sprite is not reloaded from
            // the asset bundle.
            if(StarCount == CurrentStarCount)
            {
                return;
            }
            CurrentStarCount = StarCount;

            if (StarCount == 0)
            {
                // A count of 0 hides the icon by scaling it to zero instead of deactivating it.
                BestStarImage.transform.localScale = Vector3.zero;
            }
            else
            {
                BestStarImage.transform.localScale = Vector3.one;
                SetSprite(StarCount);
                // The image is resized to the new sprite's native size after each sprite change.
                BestStarImage.SetNativeSize();
            }
            
        }

        private void SetSprite(int StarCount)
        {
            // Counts 1 to 5 each load a named sprite; any other value leaves the current sprite in
            // place.
            switch (StarCount)
            {
                case 1:BestStarImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateIcon-Star_1", typeof(Sprite),"Artworks") as Sprite;
                    break;
                case 2:BestStarImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateIcon-Star_2", typeof(Sprite), "Artworks") as Sprite;
                    break;
                case 3:BestStarImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateIcon-Star_3", typeof(Sprite), "Artworks") as Sprite;
                    break;
                case 4:BestStarImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateIcon-Star_6", typeof(Sprite), "Artworks") as Sprite;
                    break;
                case 5:BestStarImage.sprite = AssetBundleManager.GetAssetByType("guiimages", "General-RateIcon-Star_7", typeof(Sprite), "Artworks") as Sprite;
                    break;
            }
        }

        private void AddnNewItem(Transform parent)
        {
            // Each XP item comes from the pool, is placed under PropParent at the star's position,
            // and flies to XPTarget in 1 s before it is returned to the pool.
            var item = spawnPool.Spawn(XpPrefab);
            item.transform.SetParent(PropParent);
            item.position = parent.position;
            item.localScale = Vector3.one;
            item.transform.DOPath(
                GeneralFlyManager.GetPath(item.transform.position, XPTarget.position, -0.1f),
                1, PathType.CatmullRom, PathMode.Sidescroller2D)
                .SetEase(Ease.OutSine)
                .OnComplete(() =>{ spawnPool.Despawn(item); });
            // The shrink starts at 0.2 s and lasts 0.7 s, so it ends at 0.9 s, before the 1 s
            // flight is over and the item is despawned.
            Observable.Timer(TimeSpan.FromSeconds(0.2)).Subscribe
            (_ =>
            {
                if (item != null)
                {
                    item.DOScale(new Vector3(0.8f, 0.8f, 0), 0.7f);
                }
            });
        }
        /// <summary>
        /// Spawns count XP items, offsetTime seconds apart; with count 3 and 0.3 s the items leave
        /// at 0, 0.3 and 0.6 s.
        /// </summary>
        IEnumerator FlyXpAnim(int count, float offsetTime, Transform parent)
        {
            for (int i = 0; i < count; i++)
            {
                AddnNewItem(parent);
                yield return new WaitForSeconds(offsetTime);
            }
            yield return null;
        }


        /// <summary>
        /// 开启星星动画
        /// </summary>
        public void PlayStarAnim()
        {
            
            // All three stars are hidden first, so a replay starts from an empty row before the
            // timed reveal.
            for (int i = 0; i < 3; i++)
            {
                Stars[i].SetActive(false);
            }
            double delayTime = 1;
            // Shared by the three star closures, so only the first newly earned star publishes the
            // XP refresh command; later ones find it false.
            bool refresh = true;
            Observable.Timer(TimeSpan.FromSeconds(delayTime)).Subscribe(_ =>
            {
                // Star slot n shows when GameStar is greater than n. Slot 0 shows at 1 s, slot 1
                // at 1.5 s and slot 2 at 2 s.
                Stars[0].SetActive(0 < WinScreen.GameStar);
                if (0 < WinScreen.GameStar)
                {
                    Observable.Timer(TimeSpan.FromSeconds(0.2f)).Subscribe(d_ =>
                    {
                        MasterAudio.StopAllOfSound("star_blink");
                        // The third argument rises from 0.9 to 1.0 to 1.1 over the three stars, so
                        // each blink sounds a little different.
                        MasterAudio.PlaySound("star_blink", 1f, 0.9f);
                    });
                }
                // XP flies only for stars above OldStarCount. For example, with GameStar 3 and
                // OldStarCount 1, slot 0 is skipped; slot 1 sends 2 items and publishes the
                // refresh at 2.4 s; slot 2 sends 3 items but does not publish again.
                if (0 < WinScreen.GameStar&& WinScreen.OldStarCount < 1)
                {
                    Observable.Timer(TimeSpan.FromSeconds(0.9)).Subscribe(l =>
                    {
                        if (refresh)
                        {
                            refresh = false;
                            var cmd_ = new RefreshMainScreenCTypeCommand();
                            cmd_.IsNeedAnim = true;
                            cmd_.Type = RefreshMainScreenType.XP;
                            Publish(cmd_);
                        }
                    });
                    // The number of XP items matches the star's rank: 1 for the first star, 2 for
                    // the second, 3 for the third.
                    StartCoroutine(FlyXpAnim(1, 0.3f, StarsPos[0].transform));
                }
            });
            Observable.Timer(TimeSpan.FromSeconds(delayTime + 0.5f)).Subscribe(_ =>
            {
                Stars[1].SetActive(1 < WinScreen.GameStar);
                if (1 < WinScreen.GameStar)
                {
                    Observable.Timer(TimeSpan.FromSeconds(0.2f)).Subscribe(d_ =>
                    {
                        MasterAudio.StopAllOfSound("star_blink");
                        MasterAudio.PlaySound("star_blink", 1f, 1f);
                    });
                }
                if (1 < WinScreen.GameStar && WinScreen.OldStarCount < 2)
                {
                    Observable.Timer(TimeSpan.FromSeconds(0.9)).Subscribe(l =>
                    {
                        if (refresh)
                        {
                            refresh = false;
                            var cmd_ = new RefreshMainScreenCTypeCommand();
                            cmd_.IsNeedAnim = true;
                            cmd_.Type = RefreshMainScreenType.XP;
                            Publish(cmd_);
                        }
                    });
                    StartCoroutine(FlyXpAnim(2, 0.3f, StarsPos[1].transform));
                }
            });
            Observable.Timer(TimeSpan.FromSeconds(delayTime + 1f)).Subscribe(_ =>
            {
                Stars[2].SetActive(2 < WinScreen.GameStar);
                if (2 < WinScreen.GameStar)
                {
                    Observable.Timer(TimeSpan.FromSeconds(0.2f)).Subscribe(d_ =>
                    {
                        MasterAudio.StopAllOfSound("star_blink");
                        MasterAudio.PlaySound("star_blink", 1f, 1.1f);
                    });
                }
                if (2 < WinScreen.GameStar && WinScreen.OldStarCount < 3)
                {
                    Observable.Timer(TimeSpan.FromSeconds(0.9)).Subscribe(l =>
                    {
                        if (refresh)
                        {
                            refresh = false;
                            var cmd_ = new RefreshMainScreenCTypeCommand();
                            cmd_.IsNeedAnim = true;
                            cmd_.Type = RefreshMainScreenType.XP;
                            Publish(cmd_);
                        }
                    });
                    StartCoroutine(FlyXpAnim(3, 0.3f, StarsPos[2].transform));
                }
            });             
        }

        public override void InitWinScreenDataExecuted(InitWinScreenDataCommand command)
        {
            InitWinScreenView();
        }
        public override void IsCompleteUploadRecordChanged(bool arg1)
        {
            // The "Read" marker stays visible until the record upload is reported complete.
            WatchRecordButton.transform.FindChild("Read").gameObject.SetActive(!arg1);
        }

        //设置下一关按钮是否显示
        public override void IsHaveNextLevelChanged(bool arg1)
        {
            NextButton.gameObject.SetActive(arg1);
            // With no next level, Replay moves to x = 0, where Next would be; otherwise it sits at
            // x = -137. The y value is taken from the Next button either way.
            ReplayButton.rectTransform().anchoredPosition = new Vector2(!arg1 ? 0 : -137, NextButton.rectTransform().anchoredPosition.y);
            Debug.Log(string.Format("<color=red>当前的界面的下一关为{0}</color>", arg1));
        }
        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
            // Phytical is assigned only in AfterBind, so it can still be null if the active state
            // changes before that.
            if (Phytical != null)
            {
                Phytical.SetActive(arg1);
            }
                
            if (arg1)
            {
                // Content is shown only when the tii flag exists and is true; the particle
                // renderer follows the screen's active state.
                Content.SetActive(WinScreen.tiiService.DoesDDExistAndTrue(TIIService.user_item_and_detail_on));
                NeedActiveParticle.enabled = true;
            }
            else
            {
                NeedActiveParticle.enabled = false;
            }
        }
        public override void GetBoxCmdExecuted(GetBoxCmdCommand command)
        {
            FlyBox();
        }
        public override void HaveBoxShouldShowChanged(bool arg1)
        {
            // Shows or hides the original box; FlyBox hides it again when its clone takes over.
            BoxImage.gameObject.SetActive(arg1);
        }

        public override void GetRecordRewardCmdExecuted(GetRecordRewardCmdCommand command)
        {
            // Setting this false hides the share button and shows the watch button through the
            // subscription made in Bind.
            WinScreen.ShowRewardRecordButton.Value = false;
            Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(_ =>
            {
                GameObject targetbox = ShareRecordButton.transform.FindChild("ticket").gameObject;
                // The ticket is hidden before it is cloned, so the clone starts inactive and is
                // turned on only after it is re-parented and placed.
                targetbox.SetActive(false);
                GameObject TicketTemplate = UnityEngine.Object.Instantiate(targetbox);
                TicketTemplate.transform.SetParent(Container);
                TicketTemplate.SetActive(true);
                TicketTemplate.transform.position = targetbox.transform.position;
                TicketTemplate.transform.localScale = Vector3.one;
                MasterAudio.PlaySound("StarCollected2");
                // The clone flies from the ticket's spot to TicketFlyTarget in 0.8 s, plays its
                // arrival trigger, and is destroyed one second later.
                TicketTemplate.transform.DOPath(GeneralFlyManager.GetPath(TicketTemplate.transform.position, TicketFlyTarget.transform.position,
                    -0.2f), 0.8f, PathType.CatmullRom, PathMode.Sidescroller2D).SetEase(Ease.OutSine).OnComplete(delegate ()
                    {
                        TicketTemplate.GetComponent<Animator>().SetTrigger("ArriveTarget");
                        Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(l =>
                        {
                            GameObject.Destroy(TicketTemplate);
                        });
                    });
            });
        }
    }
}
