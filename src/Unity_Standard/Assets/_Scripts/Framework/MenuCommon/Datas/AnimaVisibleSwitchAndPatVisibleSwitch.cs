/*
 * Switches a set of AnimaVisibleSwitch objects and GameObjects together: passing true sets
 * FixedEnableFalse on every switch and deactivates every GameObject, and passing false reverses
 * both.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class AnimaVisibleSwitchAndPatVisibleSwitch  {

        public AnimaVisibleSwitch[] animaVisibles;

        public GameObject[] patVisibles;

        public void SetAnimaVisibleSwitchAndPatVisibleSwitch(bool isFixed) {

            // Both arrays must be assigned before this call.
            for (int i = 0; i < animaVisibles.Length; i++)
            {
                animaVisibles[i].FixedEnableFalse = isFixed;
            }

            for (int i = 0; i < patVisibles.Length; i++)
            {
                patVisibles[i].SetActive(!isFixed);
            }
        }

    }



}
