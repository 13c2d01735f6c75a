/*
 * Drives a leaderboard screen with two tabs, friends and server ranks around the player, each
 * shown through a pooled, recycled list that keeps at most six rows bound at a time. The view
 * subscribes to view-model state in Bind and AfterBind. While the screen is active, a per-frame
 * loop aims a pointer at the player's row and lets each scroll controller rebind rows for the
 * current scroll offset. Drag callbacks clamp the server list, mark when it hits top or bottom,
 * and trigger paged loading, while view-model loading flags switch spinner images and the scroll
 * rect. A static fold flag, shared with the nested controllers, drives fold and unfold tweens of
 * the panel and its rows; the per-frame loop set up in Bind uses the controllers that AfterBind
 * creates.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using DarkTonic.MasterAudio;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
using PogoTools;

namespace RenleDor.AEX
{
    public class LeaderboardScreenView : LeaderboardScreenViewBase
    {
        public Button PlayButton;
        public Button PlayRecordButton;
        public Button CloseButton;
        public Button TestPlayButton;

        public GameObject PanelButtonForScreen;
        public Button[] LeaderBoardButtons;
        public RectTransform[] LeaderBoards;
        public Button FBButton;
        public Text LevelTitle;
        public GameObject[] Stars;
        public GameObject[] Props;
        public Text score;

        public RectTransform FriendsGrid;
        public RectTransform ServiceAroundGrid;
        public Transform ServiceThreeGrid;

        public GameObject LeaderBoardFriendsItem;
        public GameObject LeaderBoardServiceItem;

        public GameObject LoadingImage;
        public GameObject LoadingUpImage;
        public GameObject LoadingDownImage;

        public Button ScoreLockButton;
        public GameObject LeaderBoardLeftContent;

        public Transform Pointer;

        public RectTransform FriendIsMePos;
        public RectTransform ServiceIsMePos;

        /// <summary>
        /// Row spacing and height in pixels, used to scroll to a rank and to size content; the
        /// nested controller's itemSpace and ItemHeight hold the same 0 and 94, and row positions
        /// mix both, so they must change together.
        /// </summary>
        public static readonly int LeaderboardItem_Space = 0;
        public static readonly int LeaderboardItem_High = 94;
        public Texture2D MaskTexture;

        public Animator LeaderBoardLeftContentAnimator;
        public Button UnFoldButton;
        public Button InviteButton;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public void ServiceContentUpAndDown()
        {
            if (leaderboardAroundScrollController.NeedUpAnDownUpdate)
            {
                if (LeaderboardScreen.LeaderboardServiceAroundData.Count < 5 && !GetCurrentServiceState().IsLoading.Value)
                {
                    if (GetCurrentServiceState().IsLoadingDown.Value == false)
                    {
                        if (ServiceAroundGrid.anchoredPosition.y > 100f && !GetCurrentServiceState().IsLoading.Value && LeaderboardScreen.CanLoadingDown)
                        {
                            LeaderboardScreen.ExecuteUpdateLeaderBoardDownData();
                        }
                    }
                }
                else
                {
                    if (GetCurrentServiceState().IsLoadingUp.Value == false && ScrollArriveTop && !GetCurrentServiceState().IsLoading.Value && LeaderboardScreen.CanLoadingUp)
                    {
                        LeaderboardScreen.ExecuteUpdateLeaderBoardUpData();
                    }
                    else
                    {
                        if (GetNeedLoadingDown())
                        {
                            if (LeaderboardScreen.IsServiceTopModel.Value)
                            {
                                LeaderboardScreen.ExecuteUpdateLeaderboardTopDownCmd();
                            }
                            else
                            {
                                LeaderboardScreen.ExecuteUpdateLeaderBoardDownData();
                            }
                        }
                    }
                }
            }
        }

        bool GetNeedLoadingDown()
        {
            if (LeaderboardScreen.IsServiceTopModel.Value)
            {
                if (LeaderboardScreen.TopLeaderboardState.IsLoadingDown.Value == false && ScrollArriveBottom && !LeaderboardScreen.TopLeaderboardState.IsLoading.Value && LeaderboardScreen.CanLoadingDown)
                {
                    return true;
                }
            }
            else
            {
                if (LeaderboardScreen.ServiceState.IsLoadingDown.Value == false && ScrollArriveBottom && !LeaderboardScreen.ServiceState.IsLoading.Value && LeaderboardScreen.CanLoadingDown)
                {
                    return true;
                }
            }
            return false;
        }

        Animator PointerUpAnimator;
        Animator PointerDownAnimator;
        public GameObject pointerUp;
        public GameObject pointerDown;
        /// <summary>
        /// Duration in seconds of the tab-switch slide in ServiceFriendAnimProgress.
        /// </summary>
        float AnimTime = 0.2f;

        /// <summary>
        /// Caches the two floating buttons' canvas groups for fading, measures the left panel used
        /// as the visible window in drag clamping, loads the shared icon material, and ties the
        /// per-frame update loop to the screen's active flag.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            topButtonCanvasGroup = TopButton.GetComponent<CanvasGroup>();
            selfButtonCanvasGroup = LockSelfButton.GetComponent<CanvasGroup>();

            OpenFriendHash = Animator.StringToHash("OpenFriend");
            // The child found by this path replaces whatever was assigned in the inspector.
            LeaderBoardLeftContent = ScreenUIContainer.transform.FindChild("LeaderBoardLeft/LeaderBoardLeftContent").gameObject;
            maskHigh = LeaderBoardLeftContent.GetComponent<RectTransform>().sizeDelta.y;

            this.BindButtonToCommand(FBButton, LeaderboardScreen.LinkFacebookCmd);

            // Static fields, so the material and its id are shared by all instances of this view;
            // if the resource is missing, the as cast yields null and GetInstanceID throws.
            IconMaterial = Resources.Load("_Material/FacebookUserPictureMat", typeof(Material)) as Material;
            IconMaterialID = IconMaterial.GetInstanceID();

            // The per-frame subscription exists only while the screen is active: the null check
            // keeps repeated true values from stacking a second loop, and disposal on false stops
            // pointer and list updates while hidden.
            LeaderboardScreen.IsActiveProperty.Subscribe(b =>
            {
                if (b)
                {
                    if (ScrollSubscribe == null)
                    {
                        ScrollSubscribe = UpdateAsObservable().Subscribe(_ =>
                        {
                            RotatePointer();
                            // Both controllers run every frame, including the hidden tab's, but
                            // each returns early unless updates are on and its first visible index
                            // has changed.
                            leaderboardAroundScrollController.UpdateShowingListWithOptimize();
                            leaderboardFriendScrollController.UpdateShowingListWithOptimize();
                        });
                    }
                }
                else
                {
                    if (ScrollSubscribe != null)
                    {
                        ScrollSubscribe.Dispose();
                        ScrollSubscribe = null;
                    }
                }
            });
        }

        /// <summary>
        /// Toggles a view-model flag only; the visible fold is done by UnFoldButtonFunc, which the
        /// unfold button calls right after.
        /// </summary>
        void ChangePlayerSelectUnfold()
        {
            LeaderboardScreen.PlayerSelectUnfold = !LeaderboardScreen.PlayerSelectUnfold;
        }

        /// <summary>
        /// Caches the pointer animators, wires buttons, subscribes loading flags to the spinners
        /// and scroll rect, adds drag limits to both scroll rects, and builds and pre-warms the two
        /// pooled scroll controllers before hiding the floating top and self buttons.
        /// </summary>
        public override void AfterBind()
        {
            base.AfterBind();
            PointerUpAnimator = pointerUp.GetComponent<Animator>();
            PointerDownAnimator = pointerDown.GetComponent<Animator>();

            // Index 0 of LeaderBoardButtons is the friends tab and index 1 the around tab;
            // LeaderBoards and the slide methods use the same order.
            this.BindButtonToHandler(LeaderBoardButtons[0], () =>
            {
                MasterAudio.PlaySound("SwitchButton");
                Button0Function();
            });
            this.BindButtonToHandler(LeaderBoardButtons[1], () =>
            {
                MasterAudio.PlaySound("SwitchButton");
                Button1Function();
            });
            this.BindButtonToHandler(UnFoldButton, () =>
            {
                ChangePlayerSelectUnfold();
                UnFoldButtonFunc();
            });
            // Advances a tutorial anchor task and publishes an invite request whose callbacks only
            // log.
            this.BindButtonToHandler(InviteButton, () =>
            {
                TaskManager.Instance.TryStepNextAnchorTask("task_014", 2);
                Publish(new F_AppInvite
                {
                    SuccessCallback = () =>
                    {
                        Debug.Log("AppInviteSuccess");
                    },
                    ErrorCallback = s =>
                    {
                        Debug.Log(s);
                    }
                });
            });

            // Jumps the list to the top ranks. Setting HaveClickLeaderboardTopButton stops
            // AfterAddListDo from offering the floating buttons again, and the pointer parts stay
            // hidden until RotatePointer shows one on a later frame.
            this.BindButtonToHandler(TopButton, () =>
            {
                LeaderboardScreen.HaveClickLeaderboardTopButton = true;
                TopSelfButtonCloseAnim();

                UIExpandTool.SetActiveDetectSelf(pointerDown, false);
                UIExpandTool.SetActiveDetectSelf(pointerUp, false);
                UIExpandTool.SetActiveDetectSelf(Pointer.gameObject, false);
                // In the around tab, top mode is set before clearing so that the cleared and
                // refilled list write their loading flags to the top state; the friend tab has its
                // own command.
                if (LeaderboardScreen.ShowLeaderboadContentType.Value == LeaderboardContentType.Around)
                {
                    LeaderboardScreen.IsServiceTopModel.Value = true;
                    LeaderboardScreen.ExecuteClearServiceDataCmd();
                    LeaderboardScreen.ExecuteUpdateLeaderboardTopCmd();
                }
                else
                {
                    LeaderboardScreen.ExecuteLeaderboardScreenFriendToTopCmd();
                }
                // Refreshes scroll enable and spinners at once, since the loading-flag
                // subscriptions only react when a flag changes.
                SetServiceScrollRectEnable();
                SetLoadingDownImage();
                SetLoadingUpImage();
            });

            // Mirror of the top button: returns the around list to the player's own neighbourhood
            // by leaving top mode, or runs the friend-to-self command.
            this.BindButtonToHandler(LockSelfButton, () =>
            {
                LeaderboardScreen.HaveClickLeaderboardTopButton = true;
                TopSelfButtonCloseAnim();

                UIExpandTool.SetActiveDetectSelf(pointerDown, false);
                UIExpandTool.SetActiveDetectSelf(pointerUp, false);
                UIExpandTool.SetActiveDetectSelf(Pointer.gameObject, false);
                if (LeaderboardScreen.ShowLeaderboadContentType.Value == LeaderboardContentType.Around)
                {
                    LeaderboardScreen.IsServiceTopModel.Value = false;
                    LeaderboardScreen.ExecuteClearServiceDataCmd();
                    LeaderboardScreen.ExecuteUpdateLeaderboardServiceAroundDataCmd();
                }
                else
                {
                    LeaderboardScreen.ExecuteLeaderboardScreenFriendToSelfCmd();
                }
                SetServiceScrollRectEnable();
                SetLoadingDownImage();
                SetLoadingUpImage();
            });

            // The Point children mark the player's row; their positions are set when lists are
            // created, and RotatePointer aims at them.
            FriendIsMePos = FriendsGrid.FindChild("Point").GetComponent<RectTransform>();
            ServiceIsMePos = ServiceAroundGrid.FindChild("Point").GetComponent<RectTransform>();

            // Starting position of the screen container, 750 units below its anchor.
            ScreenUIContainer.transform.rectTransform().anchoredPosition = new Vector2(0, -750);

            // The main spinner follows the friend loading flag in either tab; SetLoadingImage
            // itself checks which tab is shown.
            LeaderboardScreen.FriendState.IsLoading.Property.Subscribe(a => SetLoadingImage());
            // Every tab change refreshes all three spinners and slides the content toward the
            // chosen tab.
            LeaderboardScreen.ShowLeaderboadContentType.Subscribe(type =>
            {
                SetLoadingImage();
                SetLoadingDownImage();
                SetLoadingUpImage();
                if (type == LeaderboardContentType.Around)
                {
                    LeaderboardFriendToServiceAnim();
                }
                else
                {
                    LeaderboardServiceToFriendAnim();
                }
            });
            ServiceScrollRect = ServiceAroundGrid.transform.parent.GetComponent<ScrollRect>();

            // Server and top states share one set of spinners and one scroll rect, so each
            // subscription acts only when its state is the current one; a flag that changes in the
            // other mode is picked up by the explicit refreshes in the button handlers.
            LeaderboardScreen.ServiceState.IsLoading.Property.Subscribe(a => { if (!LeaderboardScreen.IsServiceTopModel.Value) SetLoadingImage(); });

            LeaderboardScreen.ServiceState.IsLoadingDown.Property.Subscribe(value =>
            {
                if (!LeaderboardScreen.IsServiceTopModel.Value)
                {
                    SetLoadingDownImage();
                    // Disabling the ScrollRect stops dragging and scrolling while a page loads
                    // down or up.
                    ServiceScrollRect.enabled = !value;
                }
            });
            LeaderboardScreen.ServiceState.IsLoadingUp.Property.Subscribe(value =>
            {
                if (!LeaderboardScreen.IsServiceTopModel.Value)
                {
                    ServiceScrollRect.enabled = !value;
                    SetLoadingUpImage();
                }
            });

            LeaderboardScreen.TopLeaderboardState.IsLoading.Property.Subscribe(a => { if (LeaderboardScreen.IsServiceTopModel.Value) SetLoadingImage(); });

            LeaderboardScreen.TopLeaderboardState.IsLoadingDown.Property.Subscribe(value =>
            {
                if (LeaderboardScreen.IsServiceTopModel.Value)
                {
                    ServiceScrollRect.enabled = !value;
                    SetLoadingDownImage();
                }
            });
            LeaderboardScreen.TopLeaderboardState.IsLoadingUp.Property.Subscribe(value =>
            {
                if (LeaderboardScreen.IsServiceTopModel.Value)
                {
                    ServiceScrollRect.enabled = !value;
                    SetLoadingUpImage();
                }
            });

            FriendScrollRect = FriendsGrid.transform.parent.GetComponent<ScrollRect>();

            // DragLimit is added at runtime; its drag callback clamps the server grid, records
            // edge hits and checks for paging on each drag step.
            var serviceDragLimit = ServiceScrollRect.gameObject.AddComponent<DragLimit>();
            serviceDragLimit.OnDragAction = () =>
            {
                // Top clamp: the grid may be pulled 80 pixels past its top; beyond that it is
                // pinned at -80 and ScrollArriveTop is set. Only the middle branch clears both
                // flags, so reaching one edge leaves the other flag as it was.
                if (ServiceAroundGrid.anchoredPosition.y < -80)
                {
                    ScrollArriveTop = true;
                    ServiceAroundGrid.anchoredPosition = new Vector2(ServiceAroundGrid.anchoredPosition.x, -80);
                }
                else if (ServiceAroundGrid.anchoredPosition.y + maskHigh - ServiceAroundGrid.sizeDelta.y > 80)
                {
                    ScrollArriveBottom = true;
                    // Bottom clamp at 80 pixels past the end: with a grid 940 high and maskHigh
                    // 500 the limit is y = 80 + 940 - 500 = 520; a drag to 530 gives 530 + 500 -
                    // 940 = 90, which exceeds 80, so the grid is pinned at 520.
                    ServiceAroundGrid.anchoredPosition = new Vector2(ServiceAroundGrid.anchoredPosition.x, 80 + ServiceAroundGrid.sizeDelta.y - maskHigh);
                }
                else
                {
                    ScrollArriveTop = false;
                    ScrollArriveBottom = false;
                }
                ServiceContentUpAndDown();
            };
            // dragGuid counts drag starts; each drag end schedules a hide after two seconds that
            // runs only if no newer drag began. Example: drag 1 ends at 0 s and drag 2 starts at 1
            // s, so drag 1's timer finds a changed id and leaves the buttons shown.
            serviceDragLimit.OnBeginDragAction = () =>
            {
                dragGuid++;
                TopSelfButtonOpenAnim();
            };
            serviceDragLimit.OnEndDragAction = () =>
            {
                var currentGuid = dragGuid;
                Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe(b =>
                {
                    if (currentGuid == dragGuid)
                    {
                        TopSelfButtonCloseAnim();
                    }
                });
            };
            // The friend list gets the same show and delayed-hide behaviour, but no edge clamping
            // or paging.
            var friendDragLimit = FriendScrollRect.gameObject.AddComponent<DragLimit>();
            friendDragLimit.OnBeginDragAction = () =>
            {
                dragGuid++;
                TopSelfButtonOpenAnim();
            };
            friendDragLimit.OnEndDragAction = () =>
            {
                var currentGuid = dragGuid;
                Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe(c =>
                {
                    if (currentGuid == dragGuid)
                    {
                        TopSelfButtonCloseAnim();
                    }
                });
            };

            // Each controller gets its content grid, row prefab, canvas group and scroll rect; the
            // canvas group must be set before NeedScrollUpdate is first assigned.
            leaderboardAroundScrollController = new LeaderboardAroundScrollController();
            leaderboardAroundScrollController.content = ServiceAroundGrid;
            leaderboardAroundScrollController.Prefab = LeaderBoardServiceItem;
            leaderboardAroundScrollController.canvasGroup = ServiceCanvasGroup;
            leaderboardAroundScrollController.CurrentScrollRect = ServiceScrollRect;
            leaderboardFriendScrollController = new LeaderboardFriendScrollController();
            leaderboardFriendScrollController.content = FriendsGrid;
            leaderboardFriendScrollController.Prefab = LeaderBoardServiceItem;
            leaderboardFriendScrollController.canvasGroup = FriendCanvasGroup;
            leaderboardFriendScrollController.CurrentScrollRect = FriendScrollRect;
            // Pre-warming fills each controller's pool before the first list is shown.
            leaderboardAroundScrollController.PrepareLeaderboardItem();
            leaderboardFriendScrollController.PrepareLeaderboardItem();
            
            UIExpandTool.AddLocalize(TopButton.transform);
            UIExpandTool.AddLocalize(LockSelfButton.transform);

            // Both floating buttons start hidden; they appear through
            // ShowLeaderboardSelfOrTopButtonCmdExecuted or a drag start.
            UIExpandTool.SetActiveDetectSelf(TopButton.gameObject, false);
            UIExpandTool.SetActiveDetectSelf(LockSelfButton.gameObject, false);
        }

        /// <summary>
        /// The scroll rect is disabled only when loading, loading down and loading up are all true
        /// for the current mode; any one clear flag leaves it enabled.
        /// </summary>
        void SetServiceScrollRectEnable()
        {
            ServiceScrollRect.enabled = !(GetCurrentServiceState().IsLoading.Value && GetCurrentServiceState().IsLoadingDown.Value && GetCurrentServiceState().IsLoadingUp.Value);
        }

        public void TopSelfButtonCloseAnim()
        {
            ButtonPlayCloseAnim(ref topButtonTweener, TopButton, topButtonCanvasGroup);
            ButtonPlayCloseAnim(ref selfButtonTweener, LockSelfButton, selfButtonCanvasGroup);
        }

        /// <summary>
        /// Kills any running fade held in the same tweener so an open and a close do not run
        /// together; input is cut when the fade starts, and the object is deactivated only after
        /// the 0.3 second fade ends. The tweener is passed by ref so the new tween replaces the
        /// stored one.
        /// </summary>
        void ButtonPlayCloseAnim(ref Tweener tweenr, Button button, CanvasGroup canvasGroup)
        {
            if (tweenr != null)
                tweenr.Kill();
            tweenr = canvasGroup.DOFade(0f, 0.3f).OnComplete(() =>
            {
                UIExpandTool.SetActiveDetectSelf(button.gameObject, false);
            }).OnStart(() =>
            {
                button.interactable = false;
            });
        }

        public void TopSelfButtonOpenAnim()
        {
            ButtonPlayOpenAnim(ref topButtonTweener, TopButton, topButtonCanvasGroup);
            ButtonPlayOpenAnim(ref selfButtonTweener, LockSelfButton, selfButtonCanvasGroup);
        }

        /// <summary>
        /// Shows the button that leads away from the current mode, the top button in around mode
        /// and the self button in top mode, at full alpha with no fade, then fades it out after two
        /// seconds unless a drag began since. Nothing happens in the friend tab.
        /// </summary>
        public override void ShowLeaderboardSelfOrTopButtonCmdExecuted(ShowLeaderboardSelfOrTopButtonCmdCommand command)
        {
            var currentGuid = dragGuid;
            if (LeaderboardScreen.ShowLeaderboadContentType.Value == LeaderboardContentType.Around)
            {
                if (!LeaderboardScreen.IsServiceTopModel.Value)
                {
                    topButtonCanvasGroup.alpha = 1;
                    UIExpandTool.SetActiveDetectSelf(TopButton.gameObject, true);
                    TopButton.interactable = true;
                    Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe(b =>
                    {
                        if (currentGuid == dragGuid)
                        {
                            ButtonPlayCloseAnim(ref topButtonTweener, TopButton, topButtonCanvasGroup);
                        }
                    });
                }
                else
                {
                    selfButtonCanvasGroup.alpha = 1;
                    UIExpandTool.SetActiveDetectSelf(LockSelfButton.gameObject, true);
                    LockSelfButton.interactable = true;
                    Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe(b =>
                    {
                        if (currentGuid == dragGuid)
                        {
                            ButtonPlayCloseAnim(ref selfButtonTweener, LockSelfButton, selfButtonCanvasGroup);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Fades in over 0.1 seconds, activating the object and making the button interactable when
        /// the tween starts.
        /// </summary>
        void ButtonPlayOpenAnim(ref Tweener tweener, Button button, CanvasGroup canvasGroup)
        {
            if (tweener != null)
                tweener.Kill();
            tweener = canvasGroup.DOFade(1f, 0.1f).OnStart(() =>
            {
                UIExpandTool.SetActiveDetectSelf(button.gameObject, true);
                button.interactable = true;
            });
        }

        /// <summary>
        /// Wraps the view-model flag that picks which list the pointer aims at and which list
        /// UnFoldLeaderboardList animates.
        /// </summary>
        bool PointerToFriend
        {
            get
            {
                return LeaderboardScreen.PointerToFriend.Value;
            }
            set
            {
                LeaderboardScreen.PointerToFriend.Value = value;
            }
        }

        /// <summary>
        /// Friends tab: hides all pointer parts, which RotatePointer may show again on a later
        /// frame, and sets the content type; the subscription in AfterBind then runs the slide and
        /// spinner updates.
        /// </summary>
        public void Button0Function()
        {
            PointerToFriend = true;
            pointerDown.SetActive(false);
            pointerUp.SetActive(false);
            Pointer.gameObject.SetActive(false);
            if (LeaderboardScreen.ShowLeaderboadContentType.Value != LeaderboardContentType.Friend || LeaderboardScreen.ShowLeaderboadContentType.Value == null)
            {
                LeaderboardScreen.ShowLeaderboadContentType.Value = LeaderboardContentType.Friend;
            }
            TopSelfButtonCloseAnim();
        }

        /// <summary>
        /// Around tab: same steps as Button0Function except that the floating buttons are left as
        /// they are.
        /// </summary>
        public void Button1Function()
        {
            PointerToFriend = false;
            pointerDown.SetActive(false);
            pointerUp.SetActive(false);
            Pointer.gameObject.SetActive(false);
            if (LeaderboardScreen.ShowLeaderboadContentType.Value != LeaderboardContentType.Around || LeaderboardScreen.ShowLeaderboadContentType.Value == null)
            {
                LeaderboardScreen.ShowLeaderboadContentType.Value = LeaderboardContentType.Around;
            }
        }

        /// <summary>
        /// Picks the state object for the around tab, the top list state in top mode and otherwise
        /// the around state; most loading checks in this view go through it.
        /// </summary>
        LeaderboardStateData GetCurrentServiceState()
        {
            if (LeaderboardScreen.IsServiceTopModel.Value)
            {
                return LeaderboardScreen.TopLeaderboardState;
            }
            else
            {
                return LeaderboardScreen.ServiceState;
            }
        }

        /// <summary>
        /// The main spinner shows the loading flag of whichever list the visible tab uses.
        /// </summary>
        void SetLoadingImage()
        {
            if (LeaderboardScreen.ShowLeaderboadContentType.Value == LeaderboardContentType.Around)
            {
                LoadingImage.SetActive(GetCurrentServiceState().IsLoading.Value);
            }
            else
            {
                LoadingImage.SetActive(LeaderboardScreen.FriendState.IsLoading.Value);
            }
        }

        /// <summary>
        /// Up and down spinners exist only for the around tab; in the friend tab they are hidden.
        /// </summary>
        void SetLoadingUpImage()
        {
            if (LeaderboardScreen.ShowLeaderboadContentType.Value == LeaderboardContentType.Around)
            {
                UIExpandTool.SetActiveDetectSelf(LoadingUpImage, GetCurrentServiceState().IsLoadingUp.Value);
            }
            else
            {
                UIExpandTool.SetActiveDetectSelf(LoadingUpImage, false);
            }
        }

        void SetLoadingDownImage()
        {
            if (LeaderboardScreen.ShowLeaderboadContentType.Value == LeaderboardContentType.Around)
            {
                UIExpandTool.SetActiveDetectSelf(LoadingDownImage, GetCurrentServiceState().IsLoadingDown.Value);
            }
            else
            {
                UIExpandTool.SetActiveDetectSelf(LoadingDownImage, false);
            }
        }

        /// <summary>
        /// Hides the button of the chosen tab and shows every other tab button.
        /// </summary>
        public void ChangeLeaderBoardContent(Button button, RectTransform content)
        {
            for (int i = 0; i < LeaderBoardButtons.Count(); i++)
            {
                if (button == LeaderBoardButtons[i])
                {
                    LeaderBoardButtons[i].gameObject.SetActive(false);
                }
                else
                {
                    LeaderBoardButtons[i].gameObject.SetActive(true);
                }
            }
        }

        Vector3 dir;

        /// <summary>
        /// Static fold state read by the nested controllers through their UnFold property, so it is
        /// shared by every instance of this view.
        /// </summary>
        public static bool UnFold = false;

        public RectTransform LeaderboardLeft;
        public RectTransform LeaderboardLeftContent_Content;
        public RectTransform LeaderboardLeftContent_Content_Frined;
        public RectTransform LeaderboardLeftContent_Content_Service;

        /// <summary>
        /// Widths captured when a panel tween starts; UnfoldLeaderboardContent adds the tween's
        /// offset to them on each update.
        /// </summary>
        private float LeaderboardLeftContent_ContentStartingWidth;
        private float LeaderboardLeftContent_Content_FrinedStartingWidth;
        private float LeaderboardLeftContent_Content_ServiceStartingWidth;

        /// <summary>
        /// Panel widths when folded and unfolded; their 174 pixel difference drives the inner
        /// content resize.
        /// </summary>
        private float LeaderboardLeftStartWidth = 406f;
        private float LeaderboardLeftEndWidth = 580f;

        private float UnfoldTime = 0.25f;
        private float foldTime = 0.2f;

        /// <summary>
        /// Called every frame while active; aims the pointer at the player's marker in the current
        /// tab, but only when that list is not loading, so the pointer keeps its last pose during a
        /// load.
        /// </summary>
        public void RotatePointer()
        {
            if (PointerToFriend && FriendIsMePos != null && !LeaderboardScreen.FriendState.IsLoading.Value)
            {
                PointerInFriend();
            }
            else if (!PointerToFriend && ServiceIsMePos != null && !GetCurrentServiceState().IsLoading.Value)
            {
                PointerInServiceNormal();
            }
        }

        /// <summary>
        /// Does nothing until Facebook is linked. The pointer's right axis is turned away from the
        /// marker, the rotation is flattened to z, and z picks a display: between 270 and 351 it is
        /// clamped to 351 and pointerUp replaces the pointer; between 11 and 90 it is clamped to 11
        /// and pointerDown replaces it; otherwise the plain pointer shows. Example: z 300 gives
        /// pointerUp, z 5 or 200 the pointer.
        /// </summary>
        void PointerInFriend()
        {
            if (!LeaderboardScreen.SuccessLinkFacebook)
                return;
            dir = Vector3.Normalize(FriendIsMePos.position - Pointer.position);
            Pointer.right = -dir;
            Pointer.transform.eulerAngles = new Vector3(0, 0, Pointer.transform.eulerAngles.z);
            if (Pointer.transform.eulerAngles.z > 270 && Pointer.transform.eulerAngles.z < 351)
            {
                Pointer.transform.eulerAngles = new Vector3(0, 0, 351);
                UIExpandTool.SetActiveDetectSelf(pointerUp, true);
                UIExpandTool.SetActiveDetectSelf(Pointer.gameObject, false);
                PointerUpAnimator.SetBool("SwitchPointer", true);
            }
            else if (Pointer.transform.eulerAngles.z < 90)
            {
                if (Pointer.transform.eulerAngles.z > 11)
                {
                    Pointer.transform.eulerAngles = new Vector3(0, 0, 11);
                    UIExpandTool.SetActiveDetectSelf(pointerDown, true);
                    UIExpandTool.SetActiveDetectSelf(Pointer.gameObject, false);
                    PointerDownAnimator.SetBool("SwitchPointer", true);
                }
                else
                {
                    UIExpandTool.SetActiveDetectSelf(pointerUp, false);
                    UIExpandTool.SetActiveDetectSelf(pointerDown, false);
                    UIExpandTool.SetActiveDetectSelf(Pointer.gameObject, true);
                }
            }
            else
            {
                UIExpandTool.SetActiveDetectSelf(pointerUp, false);
                UIExpandTool.SetActiveDetectSelf(pointerDown, false);
                UIExpandTool.SetActiveDetectSelf(Pointer.gameObject, true);
            }
        }

        /// <summary>
        /// Same aiming and three-way choice as PointerInFriend, toward the server marker and
        /// without the Facebook check.
        /// </summary>
        void PointerInServiceNormal()
        {
            dir = Vector3.Normalize(ServiceIsMePos.position - Pointer.position);
            Pointer.right = -dir;
            Pointer.transform.eulerAngles = new Vector3(0, 0, Pointer.transform.eulerAngles.z);
            if (Pointer.transform.eulerAngles.z > 270 && Pointer.transform.eulerAngles.z < 351)
            {
                Pointer.transform.eulerAngles = new Vector3(0, 0, 351);
                UIExpandTool.SetActiveDetectSelf(pointerUp, true);
                UIExpandTool.SetActiveDetectSelf(Pointer.gameObject, false);
                PointerUpAnimator.SetBool("SwitchPointer", true);
            }
            else if (Pointer.transform.eulerAngles.z < 90)
            {
                if (Pointer.transform.eulerAngles.z > 11)
                {
                    Pointer.transform.eulerAngles = new Vector3(0, 0, 11);
                    UIExpandTool.SetActiveDetectSelf(pointerDown, true);
                    UIExpandTool.SetActiveDetectSelf(Pointer.gameObject, false);
                    PointerDownAnimator.SetBool("SwitchPointer", true);
                }
                else
                {
                    UIExpandTool.SetActiveDetectSelf(pointerDown, false);
                    UIExpandTool.SetActiveDetectSelf(pointerUp, false);
                    UIExpandTool.SetActiveDetectSelf(Pointer.gameObject, true);
                }
            }
            else
            {
                UIExpandTool.SetActiveDetectSelf(pointerDown, false);
                UIExpandTool.SetActiveDetectSelf(pointerUp, false);
                UIExpandTool.SetActiveDetectSelf(Pointer.gameObject, true);
            }
        }

        /// <summary>
        /// On show, reads the replay button flag from tiiService and syncs the spinners to the
        /// current state; on hide, turns off the arrows and spinners. Either way it publishes a
        /// background toggle tagged with this screen's view-model type.
        /// </summary>
        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
            if (arg1)
            {
                LeaderboardScreen.ShowRecordButton = LeaderboardScreen.tiiService.DoesDDExistAndTrue(TIIService.user_leaderboard_replay_button_on);
                SetLoadingImage();
                SetLoadingDownImage();
                SetLoadingUpImage();
            }
            else
            {
                pointerUp.SetActive(false);
                pointerDown.SetActive(false);
                LoadingImage.SetActive(false);
                LoadingUpImage.SetActive(false);
                LoadingDownImage.SetActive(false);
            }
            Publish(new ActiveBlackBGCmd { IsActive = arg1, ScreenType = typeof(LeaderboardScreenViewModel) });
        }

        /// <summary>
        /// Scrolls both grids so the row two above the player's rank sits at the top: rank 10 gives
        /// y = (10 - 2) * (94 + 0) = 752. Ranks below 2 give a negative y, above the grid's top.
        /// </summary>
        public override void LeaderBoardLockSelfExecuted(LeaderBoardLockSelfCommand command)
        {
            ServiceAroundGrid.anchoredPosition = new Vector2(ServiceAroundGrid.GetComponent<RectTransform>().anchoredPosition.x, (LeaderboardScreen.ServiceRank - 2) * (LeaderboardItem_High + LeaderboardItem_Space));
            FriendsGrid.anchoredPosition = new Vector2(FriendsGrid.GetComponent<RectTransform>().anchoredPosition.x, (LeaderboardScreen.FriendRank - 2) * (LeaderboardItem_High + LeaderboardItem_Space));
        }

        public static Material IconMaterial;
        public static int IconMaterialID;
        PathologicalGames.SpawnPool spawnPool;
        /// <summary>
        /// Height of the left content panel, measured in Bind and used as the visible window height
        /// by the server drag clamp.
        /// </summary>
        float maskHigh;

        public CanvasGroup ServiceCanvasGroup;
        public CanvasGroup FriendCanvasGroup;

        public ScrollRect ServiceScrollRect;
        public ScrollRect FriendScrollRect;

        public Button TopButton;
        public Button LockSelfButton;

        int OpenFriendHash;
        IDisposable ScrollSubscribe;
        bool ScrollArriveTop;
        bool ScrollArriveBottom;
        int dragGuid;
        CanvasGroup topButtonCanvasGroup;
        CanvasGroup selfButtonCanvasGroup;
        Tweener topButtonTweener;
        Tweener selfButtonTweener;

        /// <summary>
        /// Exactly one of the Facebook link and invite buttons is visible: link before linking,
        /// invite after.
        /// </summary>
        public override void SuccessLinkFacebookChanged(bool arg1)
        {
            FBButton.gameObject.SetActive(!arg1);
            InviteButton.gameObject.SetActive(arg1);
        }

        void SetLeaderboardAtOpen()
        {
            Button1Function();
        }

        /// <summary>
        /// A full data update empties both pooled lists and returns to the around tab; rows come
        /// back through the create-list commands.
        /// </summary>
        public override void UpdateLeaderboardDataExecuted(UpdateLeaderboardDataCommand command)
        {
            leaderboardAroundScrollController.RemoveAll();
            leaderboardFriendScrollController.RemoveAll();
            SetLeaderboardAtOpen();
        }

        /// <summary>
        /// Maps animation flag names to cases in GUIAnimationFlagChanged; Open_Start is listed but
        /// falls to the default case and does nothing.
        /// </summary>
        static Dictionary<string, int> animationFlagDic = new Dictionary<string, int>(3)
{
    {"Open_Start",0},
    {"Open_Ended",1},
    {"Closed_Ended",2}
};

        /// <summary>
        /// Reacts to the screen's open and close flags by asking for a character in the GUI. On
        /// Open_Ended, holder and animation depend on CurrentScreenType: the start screen uses the
        /// start holder, win and lose pick drop-in animations, win by high score, and any other
        /// type sends an empty animation with this screen as holder. On Closed_Ended it requests
        /// Hide.
        /// </summary>
        public override void GUIAnimationFlagChanged(string arg1)
        {
            int enumVal;
            string animState;
            string guiHolderFlag;

            if (arg1 != null && animationFlagDic.TryGetValue(arg1, out enumVal))
            {
                switch (enumVal)
                {
                    case 1:
                        animState = string.Empty;
                        guiHolderFlag = "LeaderboardScreen";

                        if (LeaderboardScreen.CurrentScreenType == typeof(StartScreenViewModel))
                        { animState = "Start_DropIn"; guiHolderFlag = "StartScreen"; }
                        else if (LeaderboardScreen.CurrentScreenType == typeof(WinScreenViewModel))
                        {
                            if (GameController.GetGame().gameStatistics.is_high_score)
                            {
                                animState = "Win_DropIn2";
                            }
                            else
                            {
                                animState = "Win_DropIn";
                            }
                        }
                        else if (LeaderboardScreen.CurrentScreenType == typeof(LoseScreenViewModel))
                            animState = "Lose_DropIn";
                        Publish(new RequestCharacterInGUICommand
                        {
                            GUIHolderFlag = guiHolderFlag,
                            AnimationSequenceFlag = animState
                        });
                        break;
                    case 2:
                        Publish(new RequestCharacterInGUICommand
                        {
                            GUIHolderFlag = "LeaderboardScreen",
                            AnimationSequenceFlag = "Hide"
                        });
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the around list at FristIndex. The top button is disabled for one second, and
        /// scroll and paging updates stay off until the build finishes; Times 0 builds rows one at
        /// a time with animation, any other value rebinds at once.
        /// </summary>
        public override void CreateLeaderboardAroundListCmdExecuted(CreateLeaderboardAroundListCmdCommand command)
        {
            TopButton.interactable = false;
            Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(_ => { TopButton.interactable = true; });
            leaderboardAroundScrollController.NeedScrollUpdate = false;
            leaderboardAroundScrollController.NeedUpAnDownUpdate = false;
            if (command.Argument.Times == 0)
            {
                StartCoroutine(leaderboardAroundScrollController.CreateOneByOne(command.Argument.FristIndex));
            }
            else
            {
                leaderboardAroundScrollController.CreateListQuick(command.Argument.FristIndex);
            }
            // Places the player's marker at the centre of its row: x 80, y = -(94 * ServiceRank) -
            // 47, so rank 3 gives -329; 94 / 2 is integer division, 47.
            ServiceIsMePos.anchoredPosition3D = new Vector3(80, -((LeaderboardScrollController.offsetSpace) * LeaderboardScreen.ServiceRank) - LeaderboardItem_High / 2, 0);
        }

        public override void CreateLeaderboardFriendListCmdExecuted(CreateLeaderboardFriendListCmdCommand command)
        {
            leaderboardFriendScrollController.NeedScrollUpdate = false;
            leaderboardFriendScrollController.NeedUpAnDownUpdate = false;
            if (command.Argument.Times == 0)
            {
                StartCoroutine(leaderboardFriendScrollController.CreateOneByOne(command.Argument.FristIndex));
            }
            else
            {
                leaderboardFriendScrollController.CreateListQuick(command.Argument.FristIndex);
            }
            FriendIsMePos.anchoredPosition3D = new Vector3(80, -((LeaderboardScrollController.offsetSpace) * LeaderboardScreen.FriendRank) - LeaderboardItem_High / 2, 0);
        }

        /// <summary>
        /// Empties the list, shrinks the content to its empty size and scrolls back to 0.
        /// </summary>
        public override void ClearFriendDataCmdExecuted(ClearFriendDataCmdCommand command)
        {
            leaderboardFriendScrollController.RemoveAll();
            leaderboardFriendScrollController.SetContentSize();
            leaderboardFriendScrollController.SetContentPos(0);
        }

        public override void ClearServiceDataCmdExecuted(ClearServiceDataCmdCommand command)
        {
            leaderboardAroundScrollController.RemoveAll();
            leaderboardAroundScrollController.SetContentSize();
            leaderboardAroundScrollController.SetContentPos(0);
        }

        /// <summary>
        /// Slides the content to zero over AnimTime with an expo ease. The later of the two OnStart
        /// calls is the one DOTween keeps, so both lists are visible during the slide, and on
        /// completion only the chosen list keeps alpha 1.
        /// </summary>
        void ServiceFriendAnimProgress(LeaderboardContentType contentType)
        {
            LeaderboardLeftContent_Content.DOAnchorPos3D(Vector3.zero, AnimTime).SetEase(Ease.InOutExpo).OnStart(() => { }).OnComplete(() =>
            {
                switch (contentType)
                {
                    case LeaderboardContentType.Around:
                        FriendCanvasGroup.alpha = 0;
                        ServiceCanvasGroup.alpha = 1;
                        break;
                    case LeaderboardContentType.Friend:
                        FriendCanvasGroup.alpha = 1;
                        ServiceCanvasGroup.alpha = 0;
                        break;
                }
            }).OnStart(() =>
            {
                FriendCanvasGroup.alpha = 1;
                ServiceCanvasGroup.alpha = 1;
            });
        }

        /// <summary>
        /// Starts with the content pivot at its left edge and shifted left by half its width, then
        /// slides it to zero; the friend version uses a centred pivot and a rightward shift.
        /// </summary>
        void LeaderboardFriendToServiceAnim()
        {
            if (LeaderboardLeftContent_Content.pivot.x != 0)
            {
                LeaderboardLeftContent_Content.pivot = new Vector2(0, 0.5f);
            }
            ChangeLeaderBoardContent(LeaderBoardButtons[1], LeaderBoards[1]);
            LeaderboardLeftContent_Content.anchoredPosition3D = new Vector3(-LeaderboardLeftContent_Content.sizeDelta.x / 2, 0, 0);
            ServiceFriendAnimProgress(LeaderboardContentType.Around);
        }

        void LeaderboardServiceToFriendAnim()
        {
            if (LeaderboardLeftContent_Content.pivot.x != 0.5f)
            {
                LeaderboardLeftContent_Content.pivot = new Vector2(0.5f, 0.5f);
            }
            ChangeLeaderBoardContent(LeaderBoardButtons[0], LeaderBoards[0]);
            LeaderboardLeftContent_Content.anchoredPosition3D = new Vector3(LeaderboardLeftContent_Content.sizeDelta.x / 2, 0, 0);
            ServiceFriendAnimProgress(LeaderboardContentType.Friend);
        }


        /// <summary>
        /// Coroutine that staggers fold state over a caller-supplied dictionary of rows in key
        /// order, skipping keys removed during the waits.
        /// </summary>
        IEnumerator PlayUnFoldAnim(Dictionary<int, RectTransform> dic, bool Unfold)
        {
            if (Unfold)
            {
                yield return new WaitForSeconds(0.1f);
            }
            var keys = dic.Keys.ToList();
            keys.Sort();
            for (int i = 0; i < keys.Count; i++)
            {
                if (!dic.ContainsKey(keys[i]))
                {
                    continue;
                }
                var item = dic[keys[i]];
                if (item != null)
                {
                    item.GetComponent<LeaderboardItem>().SetLeaderBoardItemUnfoldState(Unfold, true);
                }
                yield return new WaitForSeconds(GetUnFoldTimeSpace(UnFold));
            }
            yield return null;
        }

        /// <summary>
        /// Instant form: applies the fold state to every row in the dictionary without animation.
        /// </summary>
        void SetItemUnfold(Dictionary<int, RectTransform> dic, bool Unfold)
        {
            var keys = dic.Keys.ToList();
            keys.Sort();
            for (int i = 0; i < keys.Count; i++)
            {
                if (!dic.ContainsKey(keys[i]))
                {
                    continue;
                }
                var item = dic[keys[i]];
                if (item != null)
                {
                    item.GetComponent<LeaderboardItem>().SetLeaderBoardItemUnfoldState(Unfold, false);
                }
            }
        }

        /// <summary>
        /// Gap between row animations: 0.08 seconds when unfolding, 0.05 when folding.
        /// </summary>
        public float GetUnFoldTimeSpace(bool UnFold)
        {
            return UnFold ? 0.08f : 0.05f;
        }

        /// <summary>
        /// Animates the rows of the list the pointer targets, sets the other list at once, and
        /// returns the animated row count capped at six, so 4 friends give 4 and 10 give 6.
        /// </summary>
        int UnFoldLeaderboardList(bool Unfold)
        {
            if (PointerToFriend)
            {
                StartCoroutine(leaderboardFriendScrollController.PlayUnFoldAnim(Unfold));
                leaderboardAroundScrollController.UnFoldAllQuick(Unfold);
                return LeaderboardScreen.LeaderboardFriendsData.Count >= 6 ? 6 : LeaderboardScreen.LeaderboardFriendsData.Count;
            }
            else
            {
                StartCoroutine(leaderboardAroundScrollController.PlayUnFoldAnim(Unfold));
                leaderboardFriendScrollController.UnFoldAllQuick(Unfold);
                return LeaderboardScreen.LeaderboardServiceAroundData.Count >= 6 ? 6 : LeaderboardScreen.LeaderboardServiceAroundData.Count;
            }
        }

        /// <summary>
        /// Instant fold, only when unfolded: character effect without animation, folded button
        /// sprite, both lists folded, content tween started and the panel width set to 406.
        /// </summary>
        void QuickFoldOnWin()
        {
            if (UnFold)
            {
                CharacterService.Instance.CharacterGUIRoot.ExecuteCharacterUnFoldEffectCmd(new UnFoldArgument { NeedAnim = false, Unfold = false });
                UnFoldButton.image.sprite = AssetBundleManager.GetAssetByType("guiimages", "StartLeaderBoard-StartLeaderBoard_BtnOpenBoard_02", typeof(Sprite)) as Sprite;
                UnFold = false;
                leaderboardAroundScrollController.UnFoldAllQuick(UnFold);
                leaderboardFriendScrollController.UnFoldAllQuick(UnFold);
                UnfoldLeaderboardContent(UnFold);
                LeaderboardLeft.sizeDelta = new Vector2(LeaderboardLeftStartWidth, LeaderboardLeft.sizeDelta.y);
            }
        }

        /// <summary>
        /// Applies a fold state without animation: folds when unfolded and needUnFold is false,
        /// unfolds when folded and needUnFold is true, and does nothing when the state already
        /// matches. The panel width is also set directly to its end value.
        /// </summary>
        void QuickUnFold(bool needUnFold)
        {

            if (UnFold && !needUnFold)
            {
                CharacterService.Instance.CharacterGUIRoot.ExecuteCharacterUnFoldEffectCmd(new UnFoldArgument { NeedAnim = false, Unfold = false });
                UnFoldButton.image.sprite = AssetBundleManager.GetAssetByType("guiimages", "StartLeaderBoard-StartLeaderBoard_BtnOpenBoard_02", typeof(Sprite)) as Sprite;
                UnFold = false;
                leaderboardAroundScrollController.UnFoldAllQuick(UnFold);
                leaderboardFriendScrollController.UnFoldAllQuick(UnFold);
                UnfoldLeaderboardContent(UnFold);
                LeaderboardLeft.sizeDelta = new Vector2(LeaderboardLeftStartWidth, LeaderboardLeft.sizeDelta.y);
            }
            else
            {
                if (!UnFold)
                {
                    if (needUnFold)
                    {
                        CharacterService.Instance.CharacterGUIRoot.ExecuteCharacterUnFoldEffectCmd(new UnFoldArgument { NeedAnim = false, Unfold = true });
                        UnFoldButton.image.sprite = AssetBundleManager.GetAssetByType("guiimages", "StartLeaderBoard-StartLeaderBoard_BtnOpenBoard_01", typeof(Sprite)) as Sprite;
                        UnFold = true;
                        leaderboardAroundScrollController.UnFoldAllQuick(UnFold);
                        leaderboardFriendScrollController.UnFoldAllQuick(UnFold);
                        UnfoldLeaderboardContent(UnFold);
                        LeaderboardLeft.sizeDelta = new Vector2(LeaderboardLeftEndWidth, LeaderboardLeft.sizeDelta.y);
                    }
                }
            }

        }

        /// <summary>
        /// Animated fold toggle. Both scroll rects stop, input events are blocked for 1.2 seconds,
        /// and the character effect is told whether this is the win screen or the start screen.
        /// Folding starts the row animations and shrinks the panel once the rows have had time, 6
        /// rows at 0.05 seconds giving 0.3 seconds; unfolding widens the panel and starts the rows
        /// together, the rows waiting 0.1 seconds.
        /// </summary>
        void UnFoldButtonFunc()
        {
            ServiceScrollRect.StopMovement();
            FriendScrollRect.StopMovement();
            MasterAudio.PlaySound("SwitchButton");
            LeaderboardScreen.CanReceiveEvent = false;

            Observable.Timer(TimeSpan.FromSeconds(1.2f)).Subscribe(_ =>
            {
                LeaderboardScreen.CanReceiveEvent = true;
            });

            string screenType = string.Empty;
            if (LeaderboardScreen.CurrentScreenType == typeof(WinScreenViewModel))
            {
                screenType = "win";
            }
            else
            {
                screenType = "start";
            }


            int frame = 0;
            if (UnFold)
            {
                CharacterService.Instance.CharacterGUIRoot.ExecuteCharacterUnFoldEffectCmd(new UnFoldArgument { NeedAnim = true, Unfold = false, ScreenType = screenType });
                UnFoldButton.image.sprite = AssetBundleManager.GetAssetByType("guiimages", "StartLeaderBoard-StartLeaderBoard_BtnOpenBoard_02", typeof(Sprite)) as Sprite;
                UnFold = false;
                frame = UnFoldLeaderboardList(UnFold);
                // UnFoldLeaderboardList already caps at six, so the delay stays at or under 6 *
                // 0.05 = 0.3 seconds.
                frame = frame <= 6 ? frame : 6;
                Observable.Timer(TimeSpan.FromSeconds(frame * GetUnFoldTimeSpace(UnFold))).Subscribe(_ =>
                {
                    UnfoldLeaderboardContent(false);
                });
            }
            else
            {
                CharacterService.Instance.SetSequenceName("LeaderboardUnFold");
                CharacterService.Instance.CharacterGUIRoot.ExecuteCharacterUnFoldEffectCmd(new UnFoldArgument { NeedAnim = true, Unfold = true, ScreenType = screenType });
                UnFoldButton.image.sprite = AssetBundleManager.GetAssetByType("guiimages", "StartLeaderBoard-StartLeaderBoard_BtnOpenBoard_01", typeof(Sprite)) as Sprite;
                UnFold = true;
                frame = UnFoldLeaderboardList(UnFold);
                UnfoldLeaderboardContent(UnFold);
            }
        }

        /// <summary>
        /// Tweens the panel width between 406 and 580 and keeps the inner widths in step. Start
        /// widths are captured when the tween starts, and each update adds offset = current width -
        /// start width: unfolding at 500 gives offset 94, so the content grows 188 and each list
        /// 94; at the end the offset is 174. Folding starts from 580, so the offset is negative.
        /// </summary>
        [ContextMenu("展开leaderboard")]
        public void UnfoldLeaderboardContent(bool Unfold)
        {
            float startValue = Unfold ? LeaderboardLeftStartWidth : LeaderboardLeftEndWidth;
            float endValue = Unfold ? LeaderboardLeftEndWidth : LeaderboardLeftStartWidth;
            LeaderboardLeft.DOSizeDelta(new Vector2(endValue, LeaderboardLeft.sizeDelta.y), Unfold ? UnfoldTime : foldTime).OnUpdate(() =>
            {
                float offset = LeaderboardLeft.sizeDelta.x - startValue;
                LeaderboardLeftContent_Content.sizeDelta = new Vector2(LeaderboardLeftContent_ContentStartingWidth + offset * 2, LeaderboardLeftContent_Content.sizeDelta.y);
                LeaderboardLeftContent_Content_Frined.sizeDelta = new Vector2(LeaderboardLeftContent_Content_FrinedStartingWidth + offset, LeaderboardLeftContent_Content_Frined.sizeDelta.y);
                LeaderboardLeftContent_Content_Service.sizeDelta = new Vector2(LeaderboardLeftContent_Content_ServiceStartingWidth + offset, LeaderboardLeftContent_Content_Service.sizeDelta.y);
            }).OnStart(() =>
            {
                LeaderboardLeftContent_ContentStartingWidth = LeaderboardLeftContent_Content.sizeDelta.x;
                LeaderboardLeftContent_Content_FrinedStartingWidth = LeaderboardLeftContent_Content_Frined.sizeDelta.x;
                LeaderboardLeftContent_Content_ServiceStartingWidth = LeaderboardLeftContent_Content_Service.sizeDelta.x;
            }).OnComplete(() => { }).SetEase(Ease.InOutExpo);
        }

        LeaderboardAroundScrollController leaderboardAroundScrollController;

        LeaderboardFriendScrollController leaderboardFriendScrollController;

        /// <summary>
        /// Binds one pooled row to a data index. Setting Index moves the row to y = -index * 94 and
        /// reinitialises it from the shared data list, so the constructor must store the rect, item
        /// and list before it sets Index.
        /// </summary>
        public class LeaderboardItemRectAndData
        {
            public Transform Parent;

            int index;

            ModelCollection<LeaderboardEntry> dataList;

            LeaderboardItem leaderboardItem;

            public LeaderboardItemRectAndData(int index, RectTransform rect, ModelCollection<LeaderboardEntry> dataList)
            {
                leaderboardItem = rect.GetComponent<LeaderboardItem>();
                this.dataList = dataList;
                ItemRect = rect;
                Index = index;
            }

            public LeaderboardEntry LeaderboardEntryData { get; set; }
            public RectTransform ItemRect { get; set; }
            public int Index
            {
                get
                {
                    return index;
                }
                set
                {
                    ItemRect.anchoredPosition3D = new Vector3(0, -value * LeaderboardScrollController.offsetSpace, 0);
                    index = value;
                    InitItem(value);
                }
            }

            public void InitItem(int index)
            {
                LeaderboardItem.InitItem(dataList[index]);
            }

            public LeaderboardItem LeaderboardItem
            {
                get
                {
                    return leaderboardItem;
                }
            }
        }

        /// <summary>
        /// Friend list: reads friend data, forwards its loading flags to the friend state and uses
        /// its own pool.
        /// </summary>
        public class LeaderboardFriendScrollController : LeaderboardScrollController
        {
            public override uFrame.MVVM.ModelCollection<LeaderboardEntry> GetData()
            {
                return LeaderboardScreen.LeaderboardFriendsData;
            }

            public override void SetIsMePos()
            {
                base.SetIsMePos();
            }

            /// <summary>
            /// Each loading hook also writes the friend state, which the view's subscriptions turn
            /// into spinner changes.
            /// </summary>
            public override void SetLoading(bool value)
            {
                base.SetLoading(value);
                LeaderboardScreen.FriendState.IsLoading.Value = value;
            }

            public override void SetLoadingDown(bool value)
            {
                base.SetLoadingDown(value);
                LeaderboardScreen.FriendState.IsLoadingDown.Value = value;
            }

            public override void SetLoadingUp(bool value)
            {
                base.SetLoadingUp(value);
                LeaderboardScreen.FriendState.IsLoadingUp.Value = value;
            }

            /// <summary>
            /// Creates the named pool on first use and caches it in the base class field, so each
            /// controller keeps its own pool.
            /// </summary>
            protected override PathologicalGames.SpawnPool LeaderboardSpawnPool
            {
                get
                {
                    if (spawnPool == null)
                    {
                        spawnPool = PathologicalGames.PoolManager.Pools.Create("LeaderBoardFriend");
                    }
                    return spawnPool;
                }
            }

            /// <summary>
            /// After a staggered build, hands the tutorial a callback that gives a record-button
            /// position from the first rows.
            /// </summary>
            public override void AfterAddListDo()
            {
                base.AfterAddListDo();
                Singleton<TutorialLookSomeOneTutorialController>.Instance.TryFacebookShow(GetSomeRecordButtonPos);
            }

            public override void SetContentSize()
            {
                // Content is one row taller than the data: 5 friends give 94 * 6 - 0 = 564, while
                // an empty list gives 0.
                content.sizeDelta = new Vector2(content.sizeDelta.x, LeaderboardScreenView.LeaderboardItem_High * (GetData().Count == 0 ? 0 : GetData().Count + 1) - LeaderboardScreenView.LeaderboardItem_Space);
                if (CurrentScrollRect != null)
                {
                    CurrentScrollRect.StopMovement();
                }
            }
        }

        /// <summary>
        /// Around list: serves both the around and top modes, writing loading flags to whichever
        /// state the mode selects.
        /// </summary>
        public class LeaderboardAroundScrollController : LeaderboardScrollController
        {
            public override void AfterAddListDo()
            {
                base.AfterAddListDo();
                Singleton<TutorialLookSomeOneTutorialController>.Instance.TryServiceShow(GetSomeRecordButtonPos);
                // After a staggered build, the floating top or self button is offered until the
                // player has pressed one of them.
                if (!LeaderboardScreen.HaveClickLeaderboardTopButton)
                {
                    LeaderboardScreen.ExecuteShowLeaderboardSelfOrTopButtonCmd();
                }
            }

            public override uFrame.MVVM.ModelCollection<LeaderboardEntry> GetData()
            {
                return LeaderboardScreen.LeaderboardServiceAroundData;
            }

            public override void SetIsMePos()
            {
                base.SetIsMePos();
            }

            public override void SetContentSize()
            {
                base.SetContentSize();
                if (CurrentScrollRect != null)
                {
                    CurrentScrollRect.StopMovement();
                }
            }

            /// <summary>
            /// Same choice as the view's GetCurrentServiceState, so flags land on the state the
            /// view is watching.
            /// </summary>
            LeaderboardStateData GetCurrentLeaderboardStateData()
            {
                if (LeaderboardScreen.IsServiceTopModel.Value)
                {
                    return LeaderboardScreen.TopLeaderboardState;
                }
                else
                {
                    return LeaderboardScreen.ServiceState;
                }
            }

            public override void SetLoading(bool value)
            {
                base.SetLoading(value);
                GetCurrentLeaderboardStateData().IsLoading.Value = value;
            }

            public override void SetLoadingDown(bool value)
            {
                base.SetLoadingDown(value);
                GetCurrentLeaderboardStateData().IsLoadingDown.Value = value;
            }

            public override void SetLoadingUp(bool value)
            {
                base.SetLoadingUp(value);
                GetCurrentLeaderboardStateData().IsLoadingUp.Value = value;
            }

            protected override PathologicalGames.SpawnPool LeaderboardSpawnPool
            {
                get
                {
                    if (spawnPool == null)
                    {
                        spawnPool = PathologicalGames.PoolManager.Pools.Create("LeaderBoardAround");
                    }
                    return spawnPool;
                }
            }
        }

        /// <summary>
        /// Pooled, windowed list: at most six data rows are bound to spawned items, keyed by data
        /// index, and rows leaving the window are reassigned to indices entering it. Subclasses
        /// supply the data, the pool and the loading-state hooks.
        /// </summary>
        public class LeaderboardScrollController
        {
            public const int m_maxShowDataCount = 6;
            public const float ItemHeight = 94f;
            public const float itemSpace = 0;

            /// <summary>
            /// Maps data index to its bound row; its keys are the rows currently bound.
            /// </summary>
            Dictionary<int, LeaderboardItemRectAndData> dic = new Dictionary<int, LeaderboardItemRectAndData>();
            public CanvasGroup canvasGroup;

            bool needScrollUpdate;

            public ScrollRect CurrentScrollRect;
            /// <summary>
            /// Also toggles raycast blocking on the list's canvas group, so rows take no input
            /// while updates are off during a build.
            /// </summary>
            public bool NeedScrollUpdate
            {
                get
                {
                    return needScrollUpdate;
                }
                set
                {
                    needScrollUpdate = value;
                    canvasGroup.blocksRaycasts = value;
                }
            }


            /// <summary>
            /// Gate read by the view before paging; set to true only at the end of a build.
            /// </summary>
            public bool NeedUpAnDownUpdate { get; set; }


            public RectTransform content;

            public GameObject Prefab;

            protected PathologicalGames.SpawnPool spawnPool;

            LeaderboardScreenViewModel vm;

            /// <summary>
            /// Reads the view's static fold flag so newly spawned rows start in the current fold
            /// state.
            /// </summary>
            private bool UnFold
            {
                get
                {
                    return LeaderboardScreenView.UnFold;
                }
            }

            /// <summary>
            /// Row pitch, 94 + 0.
            /// </summary>
            public static float offsetSpace
            {
                get
                {
                    return ItemHeight + itemSpace;
                }
            }

            /// <summary>
            /// Null here; each subclass returns its own pool, and every spawn and despawn call
            /// relies on that.
            /// </summary>
            protected virtual PathologicalGames.SpawnPool LeaderboardSpawnPool
            {
                get
                {
                    return null;
                }

            }

            protected float GetUnFoldTimeSpace(bool UnFold)
            {
                return UnFold ? 0.08f : 0.05f;
            }

            /// <summary>
            /// Staggers fold state over bound rows in index order with animation, waiting 0.1
            /// seconds first when unfolding. The gap follows the shared fold flag rather than the
            /// argument; UnFoldButtonFunc sets that flag before calling, so both agree there.
            /// </summary>
            public IEnumerator PlayUnFoldAnim(bool Unfold)
            {
                if (Unfold)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                // Keys are copied, so rows recycled by the per-frame update during the waits may
                // be gone; the ContainsKey check skips those.
                var keys = dic.Keys.ToList();
                keys.Sort();
                for (int i = 0; i < keys.Count; i++)
                {
                    if (!dic.ContainsKey(keys[i]))
                    {
                        continue;
                    }
                    var item = dic[keys[i]];
                    if (item != null)
                    {
                        item.LeaderboardItem.SetLeaderBoardItemUnfoldState(Unfold, true);
                    }
                    yield return new WaitForSeconds(GetUnFoldTimeSpace(UnFold));
                }
            }

            /// <summary>
            /// There are no waits here, so no missing-key check is made.
            /// </summary>
            public void UnFoldAllQuick(bool Unfold)
            {
                var keys = dic.Keys.ToList();
                keys.Sort();
                for (int i = 0; i < keys.Count; i++)
                {
                    var item = dic[keys[i]];
                    if (item != null)
                    {
                        item.LeaderboardItem.SetLeaderBoardItemUnfoldState(Unfold, false);
                    }
                }
            }


            /// <summary>
            /// Looks up the leaderboard view model from the menu service on first use and caches
            /// it.
            /// </summary>
            protected LeaderboardScreenViewModel LeaderboardScreen
            {
                get
                {
                    if (vm == null)
                    {
                        vm = MenuService.Instance.GetMenuScreenViewModel(typeof(LeaderboardScreenViewModel)) as LeaderboardScreenViewModel;
                    }
                    return vm;
                }
            }

            /// <summary>
            /// Index of the row at the top of the view: anchored y 300 gives 300 / 94 = 3.19,
            /// truncated to 3. The result is clamped to 0 and Count - 1; with no data it would be
            /// -1, which UpdateShowingListWithOptimize avoids by returning early.
            /// </summary>
            public int GetCurrentShowingFirst()
            {
                int index = (int)((content.anchoredPosition.y) / offsetSpace);
                if (index < 0)
                {
                    index = 0;

                }
                else if (index > GetData().Count - 1)
                {
                    index = GetData().Count - 1;
                }
                return index;
            }

            public float PosY { get; set; }

            public virtual ModelCollection<LeaderboardEntry> GetData()
            {
                return null;
            }

            public virtual void SetIsMePos()
            {

            }

            /// <summary>
            /// Base size is one row per entry: 10 entries give 940.
            /// </summary>
            public virtual void SetContentSize()
            {
                content.sizeDelta = new Vector2(content.sizeDelta.x, LeaderboardScreenView.LeaderboardItem_High * GetData().Count - LeaderboardScreenView.LeaderboardItem_Space);
            }

            /// <summary>
            /// Scrolls so that row first is at the top: first 4 gives y 376.
            /// </summary>
            public void SetContentPos(int first)
            {
                var pos = first * LeaderboardScreenView.LeaderboardItem_High;
                content.anchoredPosition3D = new Vector3(content.anchoredPosition3D.x, pos, 0);
            }

            /// <summary>
            /// Spawns and binds a row unless the index is already bound or outside the data; the
            /// animator runs only for staggered builds.
            /// </summary>
            void CreatItem(int index, bool needAnim)
            {
                if (dic.ContainsKey(index))
                {
                    return;
                }
                if (GetData().Count > index && index >= 0)
                {
                    RectTransform item = LeaderboardSpawnPool.Spawn(Prefab, content).GetComponent<RectTransform>();
                    item.GetComponent<LeaderboardItem>().SetLeaderBoardItemUnfoldState(UnFold, false);
                    item.GetComponent<Animator>().enabled = needAnim;
                    dic.Add(index, new LeaderboardItemRectAndData(index, item, GetData()));
                }
            }

            /// <summary>
            /// Returns the row to the pool if it is still spawned and unbinds the index.
            /// </summary>
            public void RemoveItem(int index)
            {
                if (dic.ContainsKey(index))
                {
                    if (LeaderboardSpawnPool.IsSpawned(dic[index].ItemRect))
                    {
                        LeaderboardSpawnPool.Despawn(dic[index].ItemRect);
                    }
                    dic.Remove(index);
                }
            }

            /// <summary>
            /// Despawns every pooled row and forgets the last window, so the next per-frame update
            /// with updates on rebuilds it.
            /// </summary>
            public void RemoveAll()
            {
                LeaderboardSpawnPool.DespawnAll();
                dic.Clear();
                LastFirst = null;
            }

            public virtual void SetLoading(bool value)
            {

            }

            public virtual void SetLoadingDown(bool value)
            {

            }

            public virtual void SetLoadingUp(bool value)
            {

            }

            /// <summary>
            /// Shared start of both builds: sizes and scrolls the content for first, calls the
            /// marker hook, and clears all three loading flags, which the subclasses forward to the
            /// view-model state.
            /// </summary>
            void SetContentAndLoadingAtCreateListPre(int first)
            {
                SetContentSize();
                SetContentPos(first);
                SetIsMePos();
                SetLoading(false);
                SetLoadingDown(false);
                SetLoadingUp(false);
            }

            /// <summary>
            /// Creates rows first through GetEnd(first) with 0.05 seconds before each, waits 0.8
            /// seconds, runs the after-build hook and then turns updates back on.
            /// </summary>
            public IEnumerator CreateOneByOne(int first)
            {
                SetContentAndLoadingAtCreateListPre(first);
                for (int i = first; i <= GetEnd(first); i++)
                {
                    yield return new WaitForSeconds(0.05f);
                    CreatItem(i, true);
                }
                yield return new WaitForSeconds(0.8f);
                AfterAddListDo();
                NeedScrollUpdate = true;
                NeedUpAnDownUpdate = true;
            }

            /// <summary>
            /// Rebinds existing rows to the new window at once and turns updates on without
            /// waiting; AfterAddListDo is not called on this path.
            /// </summary>
            public void CreateListQuick(int first)
            {
                SetContentAndLoadingAtCreateListPre(first);
                RemoveAllListAndUpdate(first);
                NeedScrollUpdate = true;
                NeedUpAnDownUpdate = true;
            }

            /// <summary>
            /// Last index of a window of six: first 3 with 7 entries gives min(8, 6) = 6; with no
            /// data the result is -1 and the build loop runs zero times.
            /// </summary>
            int GetEnd(int first)
            {
                int end = first + m_maxShowDataCount - 1;
                if (end > GetData().Count - 1)
                {
                    end = GetData().Count - 1;
                }
                return end;
            }

            public void RefreshHaveShowedItem()
            {
                foreach (var item in dic.Values)
                {
                    item.LeaderboardItem.RefreshItem();
                }
            }

            /// <summary>
            /// Warms the pool with 6 + 2 rows, adds a LeaderboardItem to any instance lacking one,
            /// resets scale and rotation, then returns all of them to the pool.
            /// </summary>
            public void PrepareLeaderboardItem()
            {
                var max = 6 + 2;
                for (int i = 0; i < max; i++)
                {
                    RectTransform item = LeaderboardSpawnPool.Spawn(Prefab, content).GetComponent<RectTransform>();
                    LeaderboardItem leaderboardItem = null;
                    if (!item.GetComponent<LeaderboardItem>())
                    {
                        leaderboardItem = item.gameObject.AddComponent<LeaderboardItem>();
                    }
                    item.localScale = Vector3.one;
                    item.localRotation = Quaternion.Euler(Vector3.zero);
                }
                LeaderboardSpawnPool.DespawnAll();
            }

            public virtual void AfterAddListDo()
            {

            }

            /// <summary>
            /// Rows in the window starting at first: 6 when that many remain, else the rest, so
            /// first 3 with 7 entries gives 4. first must not exceed the count, since a negative
            /// result makes Enumerable.Range throw.
            /// </summary>
            int GetDoNotHaveListCount(int first)
            {
                if (first + m_maxShowDataCount <= GetData().Count)
                {
                    return m_maxShowDataCount;
                }
                else
                {
                    return GetData().Count - first;
                }
            }

            /// <summary>
            /// Per-frame entry: skips when updates are off, the list is empty or the top index has
            /// not changed since the last call.
            /// </summary>
            public void UpdateShowingListWithOptimize()
            {
                if (!NeedScrollUpdate || GetData().Count == 0)
                {
                    return;
                }
                var CurrentShowingFirst = GetCurrentShowingFirst();
                if(CurrentShowingFirst == LastFirst)
                {
                    return;
                }
                LastFirst = CurrentShowingFirst;
                UpdateShowingList(CurrentShowingFirst);
            }

            /// <summary>
            /// Null after RemoveAll, so the next update rebinds even if the top index is unchanged.
            /// </summary>
            int? LastFirst;

            /// <summary>
            /// Recycles rows: bound rows outside [first, first + 6) are reassigned, in dictionary
            /// order, to missing indices in the window; new rows are spawned only when none are
            /// left, and surplus outside rows are despawned. Example: rows 0 to 5 bound, first 2,
            /// 10 entries: the window 2 to 7 lacks 6 and 7, so rows 0 and 1 become 6 and 7.
            /// </summary>
            public void UpdateShowingList(int first)
            {
                var needRecordButtonPosArray = dic.Where(item => item.Key < first || !(item.Key < first + m_maxShowDataCount)).ToArray();

                var needShowArray = Enumerable.Range(first, GetDoNotHaveListCount(first)).Where(index => !dic.ContainsKey(index)).ToArray();
                int availableItemCount = 0;
                if (needShowArray.Length > 0)
                {
                    for (int i = 0; i < needShowArray.Length; i++)
                    {
                        if (needRecordButtonPosArray != null && needRecordButtonPosArray.Length > 0 && needRecordButtonPosArray.Length > availableItemCount)
                        {
                            // Setting Index moves and rebinds the row before its dictionary key is
                            // swapped.
                            needRecordButtonPosArray[availableItemCount].Value.Index = needShowArray[i];
                            dic.Remove(needRecordButtonPosArray[availableItemCount].Key);
                            dic.Add(needShowArray[i], needRecordButtonPosArray[availableItemCount].Value);
                            availableItemCount++;
                        }
                        else
                        {
                            CreatItem(needShowArray[i], false);
                        }
                    }
                }
                if (needRecordButtonPosArray.Length > 0)
                {
                    for (int i = availableItemCount; i < needRecordButtonPosArray.Length; i++)
                    {
                        RemoveItem(needRecordButtonPosArray[i].Key);
                    }
                }
            }

            /// <summary>
            /// Like UpdateShowingList but treats every bound row as free: the dictionary is emptied
            /// and its rows are reassigned to indices from first onward, spawning new rows only
            /// when the old ones run out.
            /// </summary>
            public void RemoveAllListAndUpdate(int first)
            {
                var _0 = dic.ToArray();
                dic.Clear();
                var _1 = Enumerable.Range(first, GetDoNotHaveListCount(first)).ToArray();
                int count = 0;
                if (_1.Length > 0)
                {
                    for (int i = 0; i < _1.Length; i++)
                    {
                        if (_0 != null && _0.Length > 0 && _0.Length > count)
                        {
                            _0[count].Value.Index = _1[i];
                            dic[_1[i]] = _0[count].Value;
                            count++;
                        }
                        else
                        {
                            CreatItem(_1[i], false);
                        }
                    }

                }
                if (_0.Length > 0)
                {
                    for (int i = count; i < _0.Length; i++)
                    {
                        RemoveItem(_0[i].Key);
                    }
                }
            }

            /// <summary>
            /// Returns the record button position of the first row, among the up to five
            /// lowest-index bound rows, that is not the player's own; Vector3.zero when none
            /// qualifies.
            /// </summary>
            public Vector3 GetSomeRecordButtonPos()
            {
                var keys = dic.Keys.ToList();
                keys.Sort();
                for (int i = 0; i < keys.Count && i < 5; i++)
                {
                    if (!dic[keys[i]].LeaderboardItem.IsMe)
                    {
                        return dic[keys[i]].LeaderboardItem.GetRecordButtonPos();
                    }
                }
                return Vector3.zero;
            }
        }


        #region Command Executions

        /// <summary>
        /// Refreshes every bound row in both lists in place.
        /// </summary>
        public override void RefreshLeaderboardHaveShowedCmdExecuted(RefreshLeaderboardHaveShowedCmdCommand command)
        {
            leaderboardAroundScrollController.RefreshHaveShowedItem();
            leaderboardFriendScrollController.RefreshHaveShowedItem();
        }

        /// <summary>
        /// Folds instantly, only if currently unfolded.
        /// </summary>
        public override void QuickFoldLeaderboardCmdExecuted(QuickFoldLeaderboardCmdCommand command)
        {
            if (UnFold)
            {
                QuickUnFold(false);
            }
        }

        /// <summary>
        /// Ignores a request for the current state. A one-time unfold flag turns the first unfold
        /// into the animated toggle after a one second lock on input events; every other request
        /// applies the state instantly.
        /// </summary>
        public override void UnfoldLeaderboardWithAnimCmdExecuted(UnfoldLeaderboardWithAnimCmdCommand command)
        {
            if (UnFold == command.Argument)
            {
                return;
            }
            if (command.Argument && LeaderboardScreen.PlayUnfoldAnimWhenExecuteFunc)
            {
                LeaderboardScreen.PlayUnfoldAnimWhenExecuteFunc = false;
                LeaderboardScreen.CanReceiveEvent = false;
                LeaderboardScreen.ReceiveEventLock = true;
                Observable.Timer(TimeSpan.FromSeconds(1f)).Subscribe(_ =>
                {

                    LeaderboardScreen.ReceiveEventLock = false;
                    LeaderboardScreen.CanReceiveEvent = true;
                    UnFoldButtonFunc();
                });
            }
            else
            {
                QuickUnFold(command.Argument);
            }
        }

        /// <summary>
        /// Switches to the friend tab when a Facebook id is set and there is more than one friend
        /// entry, otherwise to the around tab; the change reaches the view through the content-type
        /// subscription.
        /// </summary>
        public override void GetOneOtherPlayerRecordButtonPosCmdExecuted(GetOneOtherPlayerRecordButtonPosCmdCommand command)
        {
            var leaderboardItemType = LeaderboardItemType.Around;
            if (string.IsNullOrEmpty(DataService.instance.UserCommonInfo.FacebookId) || LeaderboardScreen.LeaderboardFriendsData.Count <= 1)
            {
                leaderboardItemType = LeaderboardItemType.Around;
                LeaderboardScreen.ShowLeaderboadContentType.Value = LeaderboardContentType.Around;
            }
            else
            {
                leaderboardItemType = LeaderboardItemType.Friend;
                LeaderboardScreen.ShowLeaderboadContentType.Value = LeaderboardContentType.Friend;
            }
        }
        #endregion
    }
}
