/*
 * Two-step tip: the first callback pauses the animation and shows a vertically flipped finger tip
 * 1 unit above the "finger" child, and the second finishes the tip without showing anything.
 */
using RenleDor.AEX;
using uFrame.Kernel;
using UnityEngine;

public class TiiUITipEvent_13 : TiiUITipEventBase
{
    public TiiUITipEvent_13(GameObject obj) : base(obj)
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
            Position = go.transform.FindChild("finger").position + new Vector3(0F,1F,0F),
            Info = "Stage13",
            TipText = "LOC_Tii_Stage13",
            TipImage = "TII-Hand_Finger_1",
            LocalScale = new Vector3(1F, -1F, 1F)
        });

        this.StageEventList[this.CurrentIndex] = null;
        this.CurrentIndex++;
    }

    public void Step2(GameObject go, AnimationStageEvent stageEvent)
    {
        // The index is advanced before the manager call, so with CurrentIndex 2 and Count 2 the
        // manager ends the tip at once; calling first would see 1 < 2 and only resume the
        // animation.
        this.StageEventList[this.CurrentIndex] = null;
        this.CurrentIndex++;
        TiiUITipManager.Instance.InvokeTipEnsureButtonFun();
    }
}
