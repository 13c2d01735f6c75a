/*
 * Command carrying one float Argument, which is 0 until a sender sets it; nothing here limits its
 * range.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using RenleDor.AEX;

namespace RenleDor.AEX {
    public class FeverTimeEffectCommand : uFrame.MVVM.ViewModelCommand {
        private float _Argument;

        public float Argument {
            get {
                return this._Argument;
            }
            set {
                this._Argument = value;
            }
        }
    }
}
