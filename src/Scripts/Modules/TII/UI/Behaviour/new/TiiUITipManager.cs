/*
 * Tracks one active tutorial tip at a time. AddTiiTipEvent builds a tip from a stage name, hands
 * its step list to the object's AnimationStageEvent and restricts the game HUD.
 * InvokeTipEnsureButtonFun resumes the animation, and once every step has run it counts the pass,
 * clears CanNotDrawAnything and restores the HUD.
 */
using RenleDor.AEX;
using uFrame.Kernel;
using UnityEngine;

public class TiiUITipManager : MonoBehaviour
{
    static TiiUITipManager instance;

    public static TiiUITipManager Instance
    {
        get
        {
            // Lazily creates a new GameObject carrying this component on first access, and the
            // static field then keeps returning that instance.
            if (instance == null)
            {
                var manager = new GameObject("TiiUITipManager").AddComponent<TiiUITipManager>();
                instance = manager;
            }
            return instance;
        }
    }

    TiiUITipEventBase currentTipEvent;

    public void AddTiiTipEvent(GameObject go, string name)
    {
        var animEvent = go.GetComponent<AnimationStageEvent>();
        // Several names share a tip class; for example "Tii_Stage_t004" and "Tii_Stage_14" both
        // build TiiUITipEvent_14. A name with no case leaves currentTipEvent as it was, so a
        // still-pending earlier tip would be attached here.
        switch (name)
        {
            case "Tii_Stage_t001":
                currentTipEvent = new TiiUITipEvent_06(go);
                break;
            case "Tii_Stage_t002":
                currentTipEvent = new TiiUITipEvent_08(go);
                break;
            case "Tii_Stage_t003":
                currentTipEvent = new TiiUITipEvent_13(go);
                break;
            case "Tii_Stage_t004":
                currentTipEvent = new TiiUITipEvent_14(go);
                break;
            case "Tii_Stage_t005":
                currentTipEvent = new TiiUITipEvent_16(go);
                break;
            case "Tii_Stage_14":
                currentTipEvent = new TiiUITipEvent_14(go);
                break;
            case "Tii_Stage_16":
                currentTipEvent = new TiiUITipEvent_16(go);
                break;
            case "Tii_Stage_06":
                currentTipEvent = new TiiUITipEvent_06(go);
                break;
            case "Tii_Stage_08":
                currentTipEvent = new TiiUITipEvent_08(go);
                break;
            case "Tii_Stage_13":
                currentTipEvent = new TiiUITipEvent_13(go);
                break;
        }
        if (animEvent != null && currentTipEvent != null)
        {
            // Assigns the same list object rather than a copy, so the component sees the slots
            // that each step nulls. Without an AnimationStageEvent the tip is still stored, but
            // the HUD is left unchanged.
            animEvent.StageEventList = currentTipEvent.StageEventList;
            var vm = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
            vm.IsActive = false;
            vm.LimitActive = true;
        }
    }

    public void InvokeTipEnsureButtonFun()
    {
        if (this.currentTipEvent != null)
        {
            this.currentTipEvent.SetAnimationPlay(true);
            // Finishes only once CurrentIndex has reached Count; for example, a two-step tip after
            // its first step has 1 < 2 and just resumes the animation.
            if (this.currentTipEvent.CurrentIndex >= this.currentTipEvent.StageEventList.Count)
            {
                TIIService.instance.AddTIIAnimPassedCount();
                GameController.GetGame().GameLimit.CanNotDrawAnything = false;
                this.currentTipEvent = null;
                var vm = MenuService.Instance.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel;
                vm.LimitActive = false;
                vm.IsActive = true;
            }
        }
    }
}
