/*
 * Command carrying the path object view model it names as origin and a 2D raycast hit;
 * OriginPathObject is null until set.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using RenleDor.AEX;

namespace RenleDor.AEX {
    public class BreakPathObjectCommand : uFrame.MVVM.ViewModelCommand {
        private PathObjectViewModel _OriginPathObject;

        private RaycastHit2D _RaycastHit;

        public PathObjectViewModel OriginPathObject {
            get {
                return this._OriginPathObject;
            }
            set {
                this._OriginPathObject = value;
            }
        }

        /// <summary>
        /// RaycastHit2D is a struct, so this getter returns a copy; assign a whole new value to
        /// change it.
        /// </summary>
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
