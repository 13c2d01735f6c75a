using UnityEngine;
using UnityEngine.UI;
using UniRx;
using ES2Types;
using Kernel;
using uFrame.Kernel;
using Stable;
using RenleDor.AEX;

namespace RenleDor.AEX {
    public class ReachTargetCommand : uFrame.MVVM.ViewModelCommand {
    }
}
