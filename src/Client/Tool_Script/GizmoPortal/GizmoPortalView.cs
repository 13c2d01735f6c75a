/*
 * Drives a portal's view. Passing the main object starts the "Sending" animation and a per-second
 * cooldown countdown. Init either leaves the portal visible or, when dynamic mode is on, flips
 * GizmoPortal.DynamicEnable through a list of time spans. DynamicEnableChanged mirrors that flag
 * onto the child sprite. Update clears "Sending" once the animator reaches the door-go state.
 */
namespace RenleDor.AEX
{
    using System;
    using UniRx;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using Invert.StateMachine;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    
    public class GizmoPortalView : GizmoPortalViewBase
    {
        public IDisposable DynamicDisposable;
        public float DynamicTime;
        public int DynamicTimespanIdx;
        public int CurrentRepeatTime;
        public Animator animator;
        protected override void InitializeViewModel(ViewModel model)
        {
            //This connects the view to the view model.
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
            //disposables are disposed when the view is destroyed.
        }

        public override void MainObjectPassedExecuted(MainObjectPassedCommand command)
        {
            animator.SetBool("Sending", true);
            // TakeWhile checks before each decrement, so from 1 the ticks at 1s and 2s give 0 and
            // then -1, and the third tick ends the subscription.
            GizmoPortal.cooldown_time = 1f;
            Observable.Interval(TimeSpan.FromSeconds(1)).TakeWhile(_ => GizmoPortal.cooldown_time >= 0).Subscribe(_ =>
            {
                GizmoPortal.cooldown_time--;
            }).DisposeWith(this.gameObject);
        }
        
        public override void DynamicEnableChanged(bool arg1)
        {
            // The sprite is looked up again on every change of the flag.
            var spr = GetComponentInChildren<SpriteRenderer>();
            if (arg1)
            {
                spr.enabled = true;
            }
            else
            {
                spr.enabled = false;
            }
        }

        public override void GizmoPortalInitExecuted(GizmoPortalInitCommand command)
        {
            var gp = GizmoPortal.MyGizmoPortal;
            if (gp.Info.Dynamic.Enable)
            {
                GizmoPortal.DynamicEnable = true;
                var T0 = Time.time;
                // Sampled every 5 frames; the elapsed time since the last sample is added to
                // DynamicTime.
                DynamicDisposable = Observable.IntervalFrame(5).Subscribe(_ =>
                {
                    var threshold = gp.Info.Dynamic.TimeSpanList[DynamicTimespanIdx];
                    DynamicTime += Time.time - T0;
                    T0 = Time.time;
                    if (DynamicTime > threshold)
                    {
                        DynamicTimespanIdx++;
                        // Wraps the index, so reaching 0 means one full pass over the span list
                        // has finished.
                        DynamicTimespanIdx %= gp.Info.Dynamic.TimeSpanList.Count;
                        if (DynamicTimespanIdx == 0)
                        {
                            CurrentRepeatTime++;
                            // A negative Repeat never satisfies this test, so the cycle runs until
                            // the object is destroyed.
                            if (CurrentRepeatTime >= gp.Info.Dynamic.Repeat && gp.Info.Dynamic.Repeat >= 0)
                            {
                                DynamicDisposable.Dispose();
                                return;
                            }
                        }
                        DynamicTime = threshold - DynamicTime;
                        // Even-index spans show the portal and odd ones hide it. With spans [3,
                        // 1], it is visible for span 0 and hidden for span 1.
                        if (DynamicTimespanIdx % 2 == 0)
                        {
                            GizmoPortal.DynamicEnable = true;
                        }
                        else
                        {
                            GizmoPortal.DynamicEnable = false;
                        }
                    }
                }).AddTo(this.gameObject);
            }
            else
            {
                // Non-dynamic portals stay visible.
                GizmoPortal.DynamicEnable = true;
            }
        }
        public void Start()
        {
            // Start must run before Update or MainObjectPassedExecuted, because both use this
            // cached Animator.
            animator = this.GetComponent<Animator>();
        }

        public void Update()
        {
            // Keeps "Sending" true only until layer 0 reaches the door-go state.
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.SendingDoor_DoorGo"))
            {
                animator.SetBool("Sending", false);
            }
        }
    }
}
