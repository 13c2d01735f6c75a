/*
 * Keeps this GameObject's Animator enabled only while Unity reports it visible and
 * FixedEnableFalse is off. Each visibility callback and each setter call recomputes the flag.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// Runs the map decoration's Animator only while it is on screen; FixedEnableFalse keeps it stopped.
    /// </summary>
    public class AnimaVisibleSwitch : MonoBehaviour
    {
        private bool fixedEnableFalse;

        /// <summary>
        /// Starts true, so before any visibility callback, clearing FixedEnableFalse enables the
        /// Animator.
        /// </summary>
        private bool isVisible = true;

        public bool FixedEnableFalse
        {
            get { return fixedEnableFalse; }
            set
            {
                fixedEnableFalse = value;
                Refresh();
            }
        }

        private void OnBecameVisible()
        {
            isVisible = true;
            Refresh();
        }

        private void OnBecameInvisible()
        {
            isVisible = false;
            Refresh();
        }

        private void Refresh()
        {
            // Looked up on every call, so an object without an Animator is simply skipped.
            Animator animator = GetComponent<Animator>();
            if (animator != null)
            {
                animator.enabled = isVisible && !fixedEnableFalse;
            }
        }
    }
}
