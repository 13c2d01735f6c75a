/*
 * Moves MovingTransform along paths once binding ends: StartMoving turns each entry of Steps into
 * an optional wait plus a DOTween path move, chained in one sequence, and OnDestroy kills that
 * sequence.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using DG.Tweening;

namespace RenleDor.AEX
{
    public class MovingGizmoView : MovingGizmoViewBase
    {
        public int Loops;
        public LoopType LoopType;
        public MovingStepInfo[] Steps;
        public Transform MovingTransform;

        private Sequence movingSequence;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void AfterBind()
        {
            base.AfterBind();
            StartMoving();
        }

        public void StartMoving()
        {
            if (MovingTransform == null || Steps == null || Steps.Length == 0)
            {
                return;
            }

            movingSequence = DOTween.Sequence();
            foreach (var step in Steps)
            {
                if (step.Delay > 0)
                {
                    movingSequence.AppendInterval(step.Delay);
                }
                // A step with no path points adds only its delay: Delay 0.5 with an empty path
                // gives a half-second pause.
                if (step.RoutePathData != null && step.RoutePathData.Count > 0)
                {
                    movingSequence.Append(MovingTransform.DOPath(step.RoutePathData.ToArray(), step.Duration, step.PathType).SetEase(step.Ease));
                }
            }
            // Tagging the sequence with this view lets DOTween calls by id, such as
            // DOTween.Kill(this), reach it.
            movingSequence.SetId(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (movingSequence != null)
            {
                // Stops the sequence so it no longer drives the transform of a destroyed view.
                movingSequence.Kill();
            }
        }
    }
}
