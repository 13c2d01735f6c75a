/*
 * Single-step tip: its callback pauses the animation, shows a HUD tip 0.8 units below the "finger"
 * child with its own text and image, and marks the step done.
 */
using RenleDor.AEX;
using UnityEngine;

public class TiiUITipEvent_16 : TiiUITipEventBase
{
    public TiiUITipEvent_16(GameObject obj) : base(obj)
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
            Position = go.transform.FindChild("finger").position - new Vector3(0F,0.8F,0F),
            Info = "Stage16",
            TipText = "LOC_Tii_Stage16_Cut",
            TipImage = "TII-Hand_Finger_1"
        });

        // The slot is nulled rather than removed, so Count stays 1 and CurrentIndex 1 reads as
        // finished in the manager.
        this.StageEventList[this.CurrentIndex] = null;
        this.CurrentIndex++;
    }
}
