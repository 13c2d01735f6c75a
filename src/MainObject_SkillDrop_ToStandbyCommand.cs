/*
 * Payload-free command; only its type and inherited ViewModelCommand members carry information.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using RenleDor.AEX;

namespace RenleDor.AEX {
    public class MainObject_SkillDrop_ToStandbyCommand : uFrame.MVVM.ViewModelCommand {
    }
}
