/*
 * Command carrying one bool Argument, which is false until a sender sets it to true.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using RenleDor.AEX;

namespace RenleDor.AEX {
    public class SetKinematicCommand : uFrame.MVVM.ViewModelCommand {
        private bool _Argument;

        public bool Argument {
            get {
                return this._Argument;
            }
            set {
                this._Argument = value;
            }
        }
    }
}
