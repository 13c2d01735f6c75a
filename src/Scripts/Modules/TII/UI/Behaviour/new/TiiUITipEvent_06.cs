/*
 * Single-step tip: when its one callback fires, it pauses the animation, shows a HUD tip 2 units
 * to the right of the "finger" child and marks the step done.
 */
using RenleDor.AEX;
using UnityEngine;

public class TiiUITipEvent_06 : TiiUITipEventBase
{
    public TiiUITipEvent_06(GameObject obj) : base(obj)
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
            Position = go.transform.FindChild("finger").position + new Vector3(2F,0F,0F),
            Info = "Stage06",
            TipText = "LOC_Tii_Stage06"
        });

        // Nulls the slot instead of removing it, so Count stays 1; CurrentIndex then becomes 1,
        // which the manager's CurrentIndex >= Count check treats as finished.
        this.StageEventList[this.CurrentIndex] = null;
        this.CurrentIndex++;
    }
}
