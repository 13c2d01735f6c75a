/*
 * Carries no payload; its type and inherited ViewModelCommand members are all it holds.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using RenleDor.AEX;

namespace RenleDor.AEX {
    public class OutOfWorldEdgeCommand : uFrame.MVVM.ViewModelCommand {
    }
}
