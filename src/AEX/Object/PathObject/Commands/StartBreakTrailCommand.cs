/*
 * Command carrying a Vector3 Argument, zero until set; being a struct, it is copied on each get,
 * so replace it whole.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using RenleDor.AEX;

namespace RenleDor.AEX {
    public class StartBreakTrailCommand : uFrame.MVVM.ViewModelCommand {
        private Vector3 _Argument;

        public Vector3 Argument {
            get {
                return this._Argument;
            }
            set {
                this._Argument = value;
            }
        }
    }
}
