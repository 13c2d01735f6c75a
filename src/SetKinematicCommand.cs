using UnityEngine;
using UnityEngine.UI;
using UniRx;
using ES2Types;
using Kernel;
using uFrame.Kernel;
using Stable;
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
