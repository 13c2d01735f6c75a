/*
 * Shows and hides a menu screen whenever the view-model's IsActive changes, and keeps the shared
 * view-model fields GUIAnimationFlag, CanReceiveEvent, OpenType and SiblingIndex in step with it.
 * IsActiveChanged raises PreOpen or PreClose at once. One Update frame later it sets the flags,
 * shows or hides the container, and flips the panel Animator's switcher bool. After 0.8 seconds it
 * raises AfterOpen or AfterClose. The timers run on the main-thread scheduler that ignores
 * Time.timeScale, and the Animator is set to UnscaledTime, so screens still animate and finish
 * while the game is paused. Several timer callbacks re-read IsActive when they fire, so a quick
 * toggle does not leave stale state behind.
 */
using System;
using PogoTools;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace RenleDor.AEX
{
    public class MenuCommonScreenView : MenuCommonScreenViewBase
    {
        //当前Screen PanelAnimator参数
        private const string k_OpenStateName = "Open";
        private const string k_ClosedStateName = "Closed";
        /// <summary>
        /// Same parameter name as k_PanelSwitcherVarStringName, hashed for the base bool. The
        /// string form is still needed to build the OpenType-suffixed names in TriggerGUIAnimation.
        /// </summary>
        private int k_PanelSwitcherVarName = Animator.StringToHash("OpenPanelSwitcher");

        //Screen出现打开关闭参数
        private const string k_PanelSwitcherVarStringName = "OpenPanelSwitcher";

        public GameObject ScreenUIContainer;

        //所有子Animators
        public Animator[] animators;
        //当前Screen的Animator
        private Animator animator;
        /// <summary>
        /// Looks up the Animator lazily on the container and caches it. While it is still null, the
        /// lookup is retried on every access. It is rebound if not yet initialized and set to
        /// unscaled time.
        /// </summary>
        private Animator PanelAnimator
        {
            get
            {
                if (animator==null && ScreenUIContainer !=null)
                {
                    animator = ScreenUIContainer.gameObject.transform.GetComponent<Animator>();
                    if (animator)
                    {
                        if (!animator.isInitialized)
                        {
                            animator.Rebind();
                        }
                        animator.updateMode = AnimatorUpdateMode.UnscaledTime;
                    }
                }
                return animator;
            }
        }

        //当前Screen的CanvasGrooup
        private CanvasGroup canvasGroup;
        /// <summary>
        /// Cached lazily. When it stays null, SetHideOrShowScreen falls back to SetActive on the
        /// container.
        /// </summary>
        public CanvasGroup CanvasGroup
        {
            get
            {
                if (canvasGroup == null && ScreenUIContainer !=null) {
                    canvasGroup = ScreenUIContainer.GetComponent<CanvasGroup> ();
                }
                return canvasGroup;
            }
        }




        #region 只在游戏开关机加载显示调用一次

        //开始禁止所有Animator
        public void EnableAllAnimators(bool enable)
        {
            // The child list is collected on the first call if none was assigned.
            // GetComponentsInChildren includes the container's own Animator. This path needs
            // ScreenUIContainer to be set.
            if (animators == null) 
            {
                animators = ScreenUIContainer.transform.GetComponentsInChildren<Animator> ();
            }
            for (int i = 0; i < animators.Length; i++) 
            {
                animators [i].enabled = enable;
            }
        }

        //开始时GUIAnimationFlag赋初始值 storyScreenView.LoadStoryProcessAnimation or ChapterSelectScreen.BindOnScreenShow
        public void SetGUIAnimationFlag(bool isActive)
        {
            // The flag becomes *_Start at once and *_Ended 0.8s later, but only if IsActive still
            // matches. Example: open at 0s, close at 0.5s. At 0.8s the open timer sees IsActive
            // false and does nothing, and at 1.3s the close timer writes Closed_Ended.
            if (isActive) 
            {
                //解决直接变为动画开始，避免闪烁
                MenuCommonScreen.GUIAnimationFlag = "Open_Start";
                Observable.Timer(TimeSpan.FromSeconds(0.8), Scheduler.MainThreadIgnoreTimeScale).Subscribe(_ =>
                    {
                        if(MenuCommonScreen.IsActive)
                        {
                            MenuCommonScreen.GUIAnimationFlag = "Open_Ended";
                        }
                    });
            } 
            else 
            {
                //解决直接变为动画开始，避免闪烁
                MenuCommonScreen.GUIAnimationFlag = "Closed_Start";
                Observable.Timer(TimeSpan.FromSeconds(0.8), Scheduler.MainThreadIgnoreTimeScale).Subscribe(_ =>
                    {
                        if(!MenuCommonScreen.IsActive)
                        {
                            MenuCommonScreen.GUIAnimationFlag = "Closed_Ended";
                        }
                    });
            }
        }

        //开始时CanReceiveEvent赋初始值 storyScreenView.loadStoryProcessAnimation
        public void SetCanReceiveEvent(bool isActive)
        {
            // Input is blocked immediately in both cases. Opening re-enables it after 0.8s only if
            // the screen is still active. GUIAnimationEnded later sets it to IsActive again.
            if (isActive) 
            {
                MenuCommonScreen.CanReceiveEvent = false;
                Observable.Timer(TimeSpan.FromSeconds(0.8), Scheduler.MainThreadIgnoreTimeScale).Subscribe(_ =>
                    {
                        if(MenuCommonScreen.IsActive)
                        {
                            MenuCommonScreen.CanReceiveEvent = true;
                        }
                    });
            } 
            else 
            {
                MenuCommonScreen.CanReceiveEvent = false;
            }
        }
        #endregion

        #region 响应Screen开启关闭事件

        /// <summary>
        /// time 0 maps to the Pre phase and any other value to the After phase.
        /// </summary>
        private ScreenActiveEventType GetScreenEventType(bool active, int time)
        {
            if (active)
            {
                if (time == 0)
                {
                    return ScreenActiveEventType.PreOpen;
                }
                else
                {
                    return ScreenActiveEventType.AfterOpen;
                }
            }
            else
            {
                if (time == 0)
                {
                    return ScreenActiveEventType.PreClose;
                }
                else
                {
                    return ScreenActiveEventType.AfterClose;
                }
            }
        }

        /// <summary>
        /// Each of these forwards one phase to the view-model's ScreenEventManager.
        /// </summary>
        private void OnPreOpenScreen()
        {
            MenuCommonScreen.ScreenEventManager.ExcuteScreenActionEvent(ScreenActiveEventType.PreOpen);
        }

        private void OnAfterOpenScreen()
        {
            MenuCommonScreen.ScreenEventManager.ExcuteScreenActionEvent(ScreenActiveEventType.AfterOpen);
        }

        private void OnPreCloseScreen()
        {
            MenuCommonScreen.ScreenEventManager.ExcuteScreenActionEvent(ScreenActiveEventType.PreClose);
        }

        private void OnAfterCloseScreen()
        {
            MenuCommonScreen.ScreenEventManager.ExcuteScreenActionEvent(ScreenActiveEventType.AfterClose);
        }

        #endregion

        //设置当前Screen显示与隐藏
        public override void IsActiveChanged (bool arg1)
        {
            // Pre handlers run synchronously inside the change callback. Everything below waits
            // one Update frame, so it runs after them.
            if (arg1) {
                OnPreOpenScreen();
            } else {
                OnPreCloseScreen();
            }
            Observable.TimerFrame(1, FrameCountType.Update).Subscribe(_ =>
                {
                    if (ScreenUIContainer != null)
                    {
                        SetGUIAnimationFlag(arg1);
                        SetCanReceiveEvent(arg1);
                        //物体的显示与隐藏
                        SetHideOrShowScreen(arg1);

                        //Screen进入动画
                        //出现
                        if (PanelAnimator != null)
                        {
                            if (arg1)
                            {
                                // Opening triggers only when the switcher bool is not already
                                // true, so an open panel does not replay. Closing also requires
                                // the container to be active.
                                if (!PanelAnimator.GetAnimatorBoolWithPlayable(k_PanelSwitcherVarName))
                                {
                                    TriggerGUIAnimation(ScreenUIContainer.gameObject, k_PanelSwitcherVarName, true);
                                }
                            }
                            else
                            {
                                if (ScreenUIContainer.activeSelf && PanelAnimator.GetAnimatorBoolWithPlayable(k_PanelSwitcherVarName))
                                {
                                    TriggerGUIAnimation(ScreenUIContainer.gameObject, k_PanelSwitcherVarName, false);
                                }
                            }
                        }
                    }
                    // This timer is outside the container null check, so After events still fire
                    // for a screen without a container.
                    Observable.Timer(TimeSpan.FromSeconds(0.8), Scheduler.MainThreadIgnoreTimeScale).Subscribe(delegate(long l)
                    {
                        if(arg1)
                        {
                            OnAfterOpenScreen();
                        }
                        else
                        {
                            OnAfterCloseScreen();
                        }
                    }).DisposeWhenChanged(MenuCommonScreen.IsActiveProperty, false);
                }
            );
        }


        //物体的显示与隐藏
        public virtual void SetHideOrShowScreen(bool active)
        {
            // Without a CanvasGroup the container is toggled immediately. With one, showing is
            // immediate. Hiding waits 0.8s so the close animation stays visible, then applies the
            // current IsActive, so a reopen in between keeps it shown.
            if (CanvasGroup == null) 
            {
                //没有CanvasGroup
                HideOrShowScreenNoCanvasGroup(active);

            } 
            else 
            {
                if(active)
                {
                    HideOrShowScreenWithCanvasGroup(active);
                }
                else
                {
                    Observable.Timer(TimeSpan.FromSeconds(0.8), Scheduler.MainThreadIgnoreTimeScale).Subscribe(_ =>
                        {
                            HideOrShowScreenWithCanvasGroup(MenuCommonScreen.IsActive);
                        });
                }
            }
        }

        //没有CanvasGroup
        private void HideOrShowScreenNoCanvasGroup(bool active)
        {
            ScreenUIContainer.gameObject.SetActive(active);
        }

        //有CanvasGroup
        private void HideOrShowScreenWithCanvasGroup(bool active)
        {
            // Hiding through the CanvasGroup only zeroes alpha and leaves the object active.
            // Blocking clicks is done separately by CanReceiveEventChanged through blocksRaycasts.
            if (active)
            {
                if (ScreenUIContainer.activeSelf)
                {
                    //如果当前Screen就激活状态，不重新激活
                    CanvasGroup.alpha = 1f;
                }
                else
                {
                    ScreenUIContainer.SetActive(true);
                    CanvasGroup.alpha = 1f;
                }
            }
            else
            {
                //屏蔽CanvasGroup
                CanvasGroup.alpha = 0f;
            }
        }

        //外部触发GUIAnimationFlag
        public void TriggerGUIAnimation(GameObject gameObject, int conditionName, bool conditionValue)
        {
			// Sets the base bool. When OpenType is nonzero it also sets a variant whose name is
			// the base plus the number, for example OpenType 2 gives "OpenPanelSwitcher2".
			// GUIAnimationEnded later resets OpenType to 0. The gameObject argument is only passed
			// on.
			string stateName = conditionValue ? k_OpenStateName : k_ClosedStateName;
            PanelAnimator.SetAnimatorBoolWithEnable(conditionName, conditionValue, true);
            if (MenuCommonScreen.OpenType != 0) 
            {
                PanelAnimator.SetAnimatorBoolWithEnable(k_PanelSwitcherVarStringName + MenuCommonScreen.OpenType, conditionValue, true);
            }
			GUIAnimationEnded(gameObject, PanelAnimator, stateName, conditionValue);
        }

        /// <summary>
        /// Empty hooks for subclasses. GUIAnimationEnded calls one of them once its wait ends.
        /// </summary>
        public virtual void OnOpenAnimEnd()
        {
        }

        public virtual void OnCloseAnimEnd()
        {
        }

        //监听GUIAnimationFlag
        public void GUIAnimationEnded(GameObject gameObject, Animator anim, string stateName, bool active)
        {
            double num;
            AnimatorStateInfo currentAnimatorStateInfo = anim.GetCurrentAnimatorStateInfo(0);
            // The wait is the longer of the layer-0 state length plus 0.1s and 0.8s. Example:
            // length 1.2 gives 1.3s, and length 0.5 gives 0.8s.
            num = currentAnimatorStateInfo.length > 0.8f ? anim.GetCurrentAnimatorStateInfo(0).length + 0.1f : 0.8;
            //动画持续最小时间为0.8秒
            Observable.Timer(TimeSpan.FromSeconds(num), Scheduler.MainThreadIgnoreTimeScale).Subscribe(_ =>
                {
                    // Picks the hook from IsActive at fire time, not from the active argument. It
                    // then sets CanReceiveEvent to match IsActive and clears OpenType.
                    if (MenuCommonScreen.IsActive)
                    {
                        OnOpenAnimEnd();
                    }
                    else
                    {
                        OnCloseAnimEnd();
                    }
                    MenuCommonScreen.CanReceiveEvent = MenuCommonScreen.IsActive;
                    MenuCommonScreen.OpenType = 0;
                });
        }


        #region ModelBindings

        protected override void InitializeViewModel(ViewModel model) 
        {
            base.InitializeViewModel(model);
        }

        public override void Bind() {
            base.Bind();
        }

        /// <summary>
        /// The screen starts fully transparent after binding. Showing it through
        /// SetHideOrShowScreen raises alpha to 1.
        /// </summary>
        public override void AfterBind()
        {
            if (CanvasGroup != null) 
            {
                CanvasGroup.alpha = 0f;
            }
        }

        /// <summary>
        /// CanReceiveEvent is mirrored into blocksRaycasts. The container check keeps this from
        /// touching a destroyed container.
        /// </summary>
        public override void CanReceiveEventChanged(bool arg1)
        {
            //Hierachy存在，但undestroy了的时候报错，所以加了一层判断
            if (ScreenUIContainer != null)
            {
                if (CanvasGroup != null)
                {
                    CanvasGroup.blocksRaycasts = arg1;
                }
            }
        }

        public override void FunctionTypeChanged(int arg1)
        {

        }

        public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
        {

        }

        public override void AddScreenUIContainerCmdExecuted(AddScreenUIContainerCmdCommand command)
        {

        }

        public override void GetCurrentScreenSiblingIndexExecuted(GetCurrentScreenSiblingIndexCommand command)
        {
            if (ScreenUIContainer == null)
            {
                // Without a container, SiblingIndex gets the fixed fallback 6. Otherwise it gets
                // the container's actual position among its siblings.
                MenuCommonScreen.SiblingIndex = 6;
            }
            else
            {
                MenuCommonScreen.SiblingIndex = ScreenUIContainer.transform.GetSiblingIndex();
            }
        }
        #endregion
    }


}
