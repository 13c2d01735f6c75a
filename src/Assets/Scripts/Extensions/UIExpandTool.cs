using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace RenleDor.AEX
{
    /// <summary>
    /// Null-tolerant helpers for GameObjects, Animators and UGUI Text. Each animator setter returns
    /// quietly on a null animator and can switch the animator on first. The string overloads hash
    /// the name with Animator.StringToHash and hand it to the int overloads. AddLocalize attaches
    /// an I2 Localize component to each Text and shows the localized term.
    /// </summary>
    public static class UIExpandTool
    {
        // SetActive only when the GameObject's own active flag differs.
        public static void SetActiveDetectSelf(this GameObject go, bool active)
        {
            // Null GameObjects are ignored. Comparing activeSelf skips redundant calls, so an
            // object that is already self-active under an inactive parent stays as it is.
            if (go != null && go.activeSelf != active)
            {
                go.SetActive(active);
            }
        }

        public static void SetAnimatorBoolWithEnable(this Animator animator, string name, bool value, bool enable = false)
        {
            SetAnimatorBoolWithEnable(animator, Animator.StringToHash(name), value, enable);
        }

        public static void SetAnimatorBoolWithEnable(this Animator animator, int id, bool value, bool enable = false)
        {
            if (animator == null) return;
            // enable only switches the animator on; passing false leaves it as it was and never
            // disables it.
            if (enable) animator.enabled = true;
            animator.SetBool(id, value);
        }

        // Sets the bool only when it differs from the animator's current value.
        public static void SetAnimatorBoolWithEnableAndValue(this Animator animator, string name, bool value, bool enable = false)
        {
            SetAnimatorBoolWithEnableAndValue(animator, Animator.StringToHash(name), value, enable);
        }

        public static void SetAnimatorBoolWithEnableAndValue(this Animator animator, int id, bool value, bool enable = false)
        {
            if (animator == null) return;
            if (enable) animator.enabled = true;
            if (animator.GetBool(id) != value)
            {
                animator.SetBool(id, value);
            }
        }

        public static void SetAnimatorFloatWithEnable(this Animator animator, string name, float value, bool enable = false)
        {
            if (animator == null) return;
            if (enable) animator.enabled = true;
            // This overload passes the name string itself, unlike the other string overloads,
            // which hash it first.
            animator.SetFloat(name, value);
        }

        public static void SetAnimatorTriggerWithEnable(this Animator animator, string name, bool enable = false)
        {
            SetAnimatorTriggerWithEnable(animator, Animator.StringToHash(name), enable);
        }

        public static void SetAnimatorTriggerWithEnable(this Animator animator, int id, bool enable = false)
        {
            if (animator == null) return;
            if (enable) animator.enabled = true;
            // A trigger stays set until a transition consumes it, so it can fire later than the
            // call.
            animator.SetTrigger(id);
        }

        // The bool's value while the animator can play (enabled on an active GameObject); false otherwise.
        public static bool GetAnimatorBoolWithPlayable(this Animator animator, string name)
        {
            return GetAnimatorBoolWithPlayable(animator, Animator.StringToHash(name));
        }

        public static bool GetAnimatorBoolWithPlayable(this Animator animator, int id)
        {
            if (animator == null || !animator.isActiveAndEnabled) return false;
            return animator.GetBool(id);
        }

        // Every Text under the component (itself included) localized by the term it shows.
        public static void AddLocalize(this Component root)
        {
            if (root == null) return;
            // Passing true includes inactive Text objects, so hidden labels are localized too.
            // Each Text's current text is used as its term; for example, a label showing Shop gets
            // the term Shop.
            foreach (var text in root.GetComponentsInChildren<Text>(true))
            {
                AddLocalize(text, text.text);
            }
        }

        public static void AddLocalize(this Text text, string term)
        {
            if (text == null) return;
            var localize = text.GetComponent<Localize>() ?? text.gameObject.AddComponent<Localize>();
            // Even with an empty term, the Text gets a Localize component before this return, but
            // keeps its text and gets no term.
            if (string.IsNullOrEmpty(term)) return;
            localize.SetTerm(term);
            text.text = ScriptLocalization.Get(term);
        }
    }
}
