/*
 * Places two clickable hot-area sprites at the left and right screen edges and drives a one-second
 * click cooldown. On init it finds the Left and Right children, moves them to the screen edges,
 * and makes their sprites transparent. Entering the Waiting state loads the countdown, which then
 * drops each frame. Each Try handler passes the cooldown state machine to the command's callback,
 * then branches on the current state. When Ready, a click flashes the sprite white and runs the
 * real click command; when Waiting, it only flashes red.
 */
using System.Linq;
using DG.Tweening;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;
using uFrame.IOC;
using uFrame.Serialization;
using uFrame.Attributes;
using uFrame.MVVM.Bindings;
using Invert.StateMachine;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;

namespace RenleDor.AEX
{
    public class HotAreaView : HotAreaViewBase
    {
        private const string LogTag = "HotAreaView";
        /// <summary>
        /// Stay null until OnHotArea_CD_Init runs SetupChildren, so the Try handlers and
        /// SetChildPosition depend on init having happened first.
        /// </summary>
        Transform Left;
        Transform Right;
        /// <summary>
        /// Copied into CoolDownRemainSeconds each time the Waiting state is entered.
        /// </summary>
        private const float CoolDownSeconds = 1f;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void CoolDownStatusChanged(State arg1)
        {
            base.CoolDownStatusChanged(arg1);
        }

        public override void OnHotArea_CD_Init()
        {
            base.OnHotArea_CD_Init();

            // Order matters: the children must be found before they are positioned and their
            // sprites are read.
            SetupChildren();
            SetChildPosition();
            SpriteRenderer L_sr = Left.GetComponentInChildren<SpriteRenderer>();
            SpriteRenderer R_sr = Right.GetComponentInChildren<SpriteRenderer>();
            // Alpha 0 hides both sprites until a click tween fades them in.
            L_sr.color = new Color(1, 1, 1, 0);
            R_sr.color = new Color(1, 1, 1, 0);
        }

        public override void OnHotArea_CD_Waiting()
        {
            base.OnHotArea_CD_Waiting();
            HotArea.CoolDownRemainSeconds = CoolDownSeconds;

            // Subtracts frame time every frame; the subscription is disposed when
            // CoolDownStatusProperty changes, so the countdown only runs in this state.
            Observable.EveryUpdate().Subscribe((_) =>
            {
                HotArea.CoolDownRemainSeconds -= Time.deltaTime;
            }).DisposeWhenChanged(HotArea.CoolDownStatusProperty, true);
        }

        public override void OnHotArea_CD_Ready()
        {
            base.OnHotArea_CD_Ready();
        }

        public override void LeftAreaBeClickedExecuted(LeftAreaBeClickedCommand command)
        {
            base.LeftAreaBeClickedExecuted(command);
        }

        public override void RightAreaBeClickedExecuted(RightAreaBeClickedCommand command)
        {
            base.RightAreaBeClickedExecuted(command);
        }

        void SetupChildren()
        {
            Left = transform.FindChild("Left");
            Right = transform.FindChild("Right");
        }

        public override void TryLeftAreaBeClickedExecuted(TryLeftAreaBeClickedCommand command)
        {
            // The callback receives the state machine before the state check, so it sees the state
            // the click arrived in.
            command.Argument.Invoke(HotArea.CoolDownStatus.StateMachine as CoolDownStatus);
            if (HotArea.CoolDownStatus is HotArea_CD_Ready)
            {
                // Passing true completes any running left flash before killing it, so the old
                // tween ends at its final alpha rather than stopping mid-fade.
                DOTween.Kill("hot_area_fade_left", true);
                SpriteRenderer sr = Left.GetComponentInChildren<SpriteRenderer>();
                Sequence se = DOTween.Sequence()
                .Append(sr.DOFade(1f, 0.1f))
                .Append(sr.DOFade(0f, 1f)).SetId("hot_area_fade_left").Play();
                HotArea.ExecuteLeftAreaBeClicked();
            }
            else if (HotArea.CoolDownStatus is HotArea_CD_Waiting)
            {
                // Killed without completing, so a previous tween's OnComplete does not run; the
                // tint is reset right after anyway.
                DOTween.Kill("hot_area_fade_left");
                SpriteRenderer sr = Left.GetComponentInChildren<SpriteRenderer>();
                // Red tint with alpha 1; OnComplete restores white while keeping the current
                // alpha, which is 0 after the fade.
                sr.color = new Color(1f, 0.5f, 0.5f);
                Sequence se = DOTween.Sequence()
                .Append(sr.DOFade(1f, 0.1f))
                .Append(sr.DOFade(0f, 1f))
                .OnComplete<Sequence>(() => { sr.color = new Color(1, 1, 1, sr.color.a); })
                .SetId("hot_area_fade_left")
                .Play();
            }
        }

        public override void TryRightAreaBeClickedExecuted(TryRightAreaBeClickedCommand command)
        {
            command.Argument.Invoke(HotArea.CoolDownStatus.StateMachine as CoolDownStatus);
            if (HotArea.CoolDownStatus is HotArea_CD_Ready)
            {
                DOTween.Kill("hot_area_fade_right", true);
                SpriteRenderer sr = Right.GetComponentInChildren<SpriteRenderer>();
                Sequence se = DOTween.Sequence()
                .Append(sr.DOFade(1f, 0.1f))
                .Append(sr.DOFade(0f, 1f)).SetId("hot_area_fade_right").Play();
                HotArea.ExecuteRightAreaBeClicked();
            }
            else if (HotArea.CoolDownStatus is HotArea_CD_Waiting)
            {
                DOTween.Kill("hot_area_fade_right");
                SpriteRenderer sr = Right.GetComponentInChildren<SpriteRenderer>();
                sr.color = new Color(1f, 0.5f, 0.5f);
                Sequence se = DOTween.Sequence()
                .Append(sr.DOFade(1f, 0.1f))
                .Append(sr.DOFade(0f, 1f))
                .OnComplete<Sequence>(() => sr.color = new Color(1, 1, 1, sr.color.a))
                .SetId("hot_area_fade_right")
                .Play();
            }
            // The callback is invoked a second time, after the branch has run.
            command.Argument.Invoke(HotArea.CoolDownStatus.StateMachine as CoolDownStatus);
        }

        void SetChildPosition()
        {
            // Screen point at the left edge, halfway up. On a 1920x1080 screen this is (0, 540);
            // the right point is (1920, 540).
            Vector3 Leftpos = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height / 2f));
            // Projecting onto the plane with a back-facing normal sets z to 0.
            Leftpos = Vector3.ProjectOnPlane(Leftpos, Vector3.back);
            Vector3 Rightpos = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2f));
            Rightpos = Vector3.ProjectOnPlane(Rightpos, Vector3.back);

            Left.position = Leftpos;
            Right.position = Rightpos;
            Debug.Log(string.Format("Screen: {0},{1}", Leftpos,Rightpos));
        }
    }

}
