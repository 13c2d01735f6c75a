/*
 * A view component on the snail that reaches the MainObject view model through its view and plays
 * named Animator states. Anim_Born and Anim_Fly both go through PlayAnim, which looks the Animator
 * up again on every call and does nothing when none is found.
 */
using RenleDor.AEX;
using UnityEngine;
namespace RenleDor.AEX
{
    public class SnailInGameVC : uFrame.MVVM.ViewComponent
    {
        public virtual MainObjectViewModel MainObject
        {
            get { return (MainObjectViewModel)View.ViewModelObject; }
        }

        // The snail's animator (on the snail or one of its children).
        public virtual Animator SnailAnimator
        {
            get { return GetComponentInChildren<Animator>(); }
        }

        public virtual void Anim_Born()
        {
            PlayAnim("Born");
        }

        public virtual void Anim_Fly()
        {
            PlayAnim("Fly");
        }

        protected virtual void PlayAnim(string stateName)
        {
            var animator = SnailAnimator;
            if (animator != null)
            {
                animator.Play(stateName);
            }
        }
    }
}
