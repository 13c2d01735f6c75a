/*
 * Command object whose only payload is a GizmoPortalViewModel Argument; Argument stays null until
 * a sender assigns it.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using RenleDor.AEX;

namespace RenleDor.AEX {
    public class PassPortalCommand : uFrame.MVVM.ViewModelCommand {
        private GizmoPortalViewModel _Argument;

        public GizmoPortalViewModel Argument {
            get {
                return this._Argument;
            }
            set {
                this._Argument = value;
            }
        }
    }
}
