/*
 * Command carrying a RaycastHit2D; being a struct, it is copied on each get, so replace it whole.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using RenleDor.AEX;

namespace RenleDor.AEX {
    public class PathObjectBreakCommand : uFrame.MVVM.ViewModelCommand {
        private RaycastHit2D _RaycastHit;

        public RaycastHit2D RaycastHit {
            get {
                return this._RaycastHit;
            }
            set {
                this._RaycastHit = value;
            }
        }
    }
}
