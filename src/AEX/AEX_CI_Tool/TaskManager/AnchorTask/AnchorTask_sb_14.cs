/*
 * Guides the player through two taps: first on the physical interaction button of the main screen,
 * then on the receive switch of the physical interaction screen. Each InStep turns the surrounding
 * screen off, re-enables just the target buttons and moves the on-screen finger to them. The
 * matching OutStep turns the screen back on and hides the finger. Step 2 waits 0.8 seconds before
 * placing the finger and checks CurrentStep first, so a step change during the delay leaves the
 * finger alone.
 */
using PogoTools;
using UnityEngine;
using UniRx;
using System;
namespace RenleDor.AEX
{
    public class AnchorTask_sb_14 : AnchorTaskBase
    {
        public AnchorTask_sb_14(string task_id)
        {
            TaskId = task_id;
        }

        public override int GetMaxStep()
        {
            return 2;
        }

        public override void InStep(int step)
        {
            base.InStep(step);
            PRDebug.TagLog(TaskManager.lT, TaskManager.lC, $"{TaskId}, InStep: {CurrentStep}/{GetMaxStep()}");

            switch (step)
            {
                case 1:
                    TaskUIManager.Instance.EnableLevelSelectScreen(false);
                    TaskUIManager.Instance.EnableMainScreen(false);
                    TaskUIManager.Instance.MainScreen.PhysicalInteractionButton.enabled = true;
                    // The finger sits offset down and to the right of the button: a button at (2,
                    // 3, 0) puts it at (2.6, 2.4, 0).
                    SetFingerPosition(TaskUIManager.Instance.MainScreen.PhysicalInteractionButton.transform.position + new Vector3(0.6f,-0.6f,0f), true);
                    break;
                case 2:
                    TaskUIManager.Instance.EnablePhysicalScreen(false);
                    // Both switch buttons are re-enabled, but the finger only ever points at the
                    // receive switch.
                    TaskUIManager.Instance.PhysicalInteractionScreen.SwitchSendButton.enabled = true;
                    TaskUIManager.Instance.PhysicalInteractionScreen.SwitchReceiveButton.enabled = true;
                    Observable.Timer(TimeSpan.FromSeconds(0.8)).Subscribe(_ => {

                        // The delayed callback can fire after the task has moved on, and this
                        // guard stops it from moving the finger then.
                        if (CurrentStep == 2)
                        {
                            SetFingerPosition(TaskUIManager.Instance.PhysicalInteractionScreen.SwitchReceiveButton.transform.position, true);
                        }
                    });
                    break;
            }
        }

        public override void OutStep(int step)
        {
            base.OutStep(step);
            PRDebug.TagLog(TaskManager.lT, TaskManager.lC, $"{TaskId}, OutStep: {CurrentStep}/{GetMaxStep()}");
            switch (step)
            {
                case 1:
                    TaskUIManager.Instance.EnableLevelSelectScreen(true);
                    TaskUIManager.Instance.EnableMainScreen(true);
                    UIFinger.SetActive(false);
                    break;
                case 2:
                    TaskUIManager.Instance.EnablePhysicalScreen(true);
                    UIFinger.SetActive(false);
                    break;
            }
        }

        public override void Skip()
        {
            PRDebug.TagLog(TaskManager.lT, TaskManager.lC, $"{TaskId}, Skip: {CurrentStep}/{GetMaxStep()}");
        }
    }
}
