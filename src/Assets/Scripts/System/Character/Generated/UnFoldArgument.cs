using System;
using RenleDor.AEX;
using UnityEngine;
using UniRx;
namespace RenleDor.AEX {
    /// <summary>
    /// Argument carried by CharacterUnFoldEffectCmdCommand: two flags and a screen-type string,
    /// which default to false, false and null. The handlers pass it on to the controller hook
    /// without reading any of its fields.
    /// </summary>
    public class UnFoldArgumentBase {
        private bool _Unfold;

        private bool _NeedAnim;

        private String _ScreenType;

        public UnFoldArgumentBase() {
        }

        public bool Unfold {
            get {
                return _Unfold;
            }
            set {
                _Unfold = value;
            }
        }

        public bool NeedAnim {
            get {
                return _NeedAnim;
            }
            set {
                _NeedAnim = value;
            }
        }

        public String ScreenType {
            get {
                return _ScreenType;
            }
            set {
                _ScreenType = value;
            }
        }
    }
}
