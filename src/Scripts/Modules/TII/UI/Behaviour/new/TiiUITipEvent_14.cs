/*
 * Single-step tip: its callback pauses the animation, shows a HUD tip 0.6 units below the
 * "finger_1" child with its own text and image, and marks the step done.
 */
using RenleDor.AEX;
using UnityEngine;

public class TiiUITipEvent_14 : TiiUITipEventBase
{
    public TiiUITipEvent_14(GameObject obj) : base(obj)
    {
    }

    public override void InitStageEventList(GameObject obj)
    {
        base.InitStageEventList(obj);
        this.StageEventList.Add(this.Step1);
    }

    public void Step1(GameObject go, AnimationStageEvent stageEvent)
    {
        this.SetAnimationPlay(false);
        var vm = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
        vm.ExecuteShowGameTipCmd(new GameTipInfo()
        {
            Position = go.transform.FindChild("finger_1").position - new Vector3(0F, 0.6F, 0F),
            Info = "Stage14",
            TipText = "LOC_Tii_Stage14_Delete",
            TipImage = "TII-Hand_Finger_2"
        });

        // Leaving the null in place keeps Count at 1, so CurrentIndex 1 lets the manager finish
        // the tip.
        this.StageEventList[this.CurrentIndex] = null;
        this.CurrentIndex++;
    }
}
