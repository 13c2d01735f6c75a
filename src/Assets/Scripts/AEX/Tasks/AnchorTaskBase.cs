/*
 * Steps an anchor task through numbered steps from 1 to GetMaxStep(). GotoStep calls OutStep on
 * the step being left and InStep on the new one. Moving past the last step resets CurrentStep to 0
 * and ends the task through TaskManager. Subclasses supply the step count, the per-step work and
 * Skip, and every task shares one finger object.
 */
using UnityEngine;
using PogoTools;

namespace RenleDor.AEX
{
    public abstract class AnchorTaskBase
    {
        /// <summary>
        /// The getter recreates this whenever it is null or its object was destroyed, because
        /// Unity's == null is true for destroyed objects.
        /// </summary>
        private static GameObject uiFinger;

        /// <summary>
        /// The pointing finger shared by every anchor task, made under TaskUIManager.FingerParent on first use.
        /// </summary>
        public static GameObject UIFinger
        {
            get
            {
                if (uiFinger == null)
                {
                    GameObject prefab = Resources.Load<GameObject>("UIFinger");
                    // A missing resource falls back to an empty GameObject, so callers still get
                    // an object to move and show.
                    uiFinger = prefab != null ? Object.Instantiate(prefab) : new GameObject("UIFinger");
                    uiFinger.name = "UIFinger";
                    if (TaskUIManager.Instance != null && TaskUIManager.Instance.FingerParent != null)
                    {
                        uiFinger.transform.SetParent(TaskUIManager.Instance.FingerParent, false);
                    }
                    uiFinger.SetActive(false);
                }
                return uiFinger;
            }
        }

        public string TaskId;

        public int CurrentStep;

        public abstract int GetMaxStep();

        public virtual void InStep(int step)
        {
            CurrentStep = step;
        }

        public virtual void OutStep(int step)
        {
        }

        public abstract void Skip();

        public void GotoStep(int step)
        {
            // CurrentStep 0 means no step is active, so there is nothing to leave.
            if (CurrentStep > 0)
            {
                OutStep(CurrentStep);
            }

            // For example, with GetMaxStep() 3, NextStep from step 3 asks for step 4, which ends
            // the task instead of entering a step.
            if (step > GetMaxStep())
            {
                PRDebug.TagLog(TaskManager.lT, TaskManager.lC, string.Format("{0}, Complete: {1}/{2}", TaskId, CurrentStep, GetMaxStep()));
                CurrentStep = 0;
                TaskManager.Instance.EndAnchorTask(true);
                return;
            }

            // PrevStep from step 1 asks for 0, which runs OutStep(1) and then InStep(1) again.
            if (step < 1)
            {
                step = 1;
            }
            InStep(step);
        }

        public void NextStep()
        {
            GotoStep(CurrentStep + 1);
        }

        public void PrevStep()
        {
            GotoStep(CurrentStep - 1);
        }

        public void SetFingerPosition(Vector3 position, bool active)
        {
            // Reading UIFinger creates the finger here if none exists yet.
            UIFinger.transform.position = position;
            UIFinger.SetActive(active);
        }
    }
}
