/*
 * Two-step tip: each callback pauses the animation and shows a HUD tip 1 unit below the "finger"
 * child, the first with a unit LocalScale and the second without one, then marks its slot done.
 */
using RenleDor.AEX;
using uFrame.Kernel;
using UnityEngine;

public class TiiUITipEvent_08 : TiiUITipEventBase
{
    public TiiUITipEvent_08(GameObject obj) : base(obj)
    {
    }

    public override void InitStageEventList(GameObject obj)
    {
        base.InitStageEventList(obj);
        this.StageEventList.Add(this.Step1);
        this.StageEventList.Add(this.Step2);
    }

    public void Step1(GameObject go, AnimationStageEvent stageEvent)
    {
        this.SetAnimationPlay(false);
        var vm = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
        vm.ExecuteShowGameTipCmd(new GameTipInfo()
        {
            Position = go.transform.FindChild("finger").position - new Vector3(0F,1F,0F),
            Info = "Stage08",
            TipText = "LOC_Tii_Stage08_1",
            LocalScale = Vector3.one
        });

        // Assumes the steps fire in list order, so CurrentIndex is 0 here; it becomes 1, which is
        // below Count 2, so the manager's confirm only resumes the animation.
        this.StageEventList[this.CurrentIndex] = null;
        this.CurrentIndex++;
    }

    public void Step2(GameObject go, AnimationStageEvent stageEvent)
    {
        this.SetAnimationPlay(false);
        var vm = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
        vm.ExecuteShowGameTipCmd(new GameTipInfo()
        {
            Position = go.transform.FindChild("finger").position - new Vector3(0F,1F,0F),
            Info = "Stage08",
            TipText = "LOC_Tii_Stage08_2"
        });

        // CurrentIndex goes from 1 to 2, equal to Count, so the next confirm through the manager
        // ends the tip.
        this.StageEventList[this.CurrentIndex] = null;
        this.CurrentIndex++;
    }
}
