/*
 * Command carrying a string Argument; it is null, not empty, until a sender assigns it.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using RenleDor.AEX;

namespace RenleDor.AEX {
    public class GameMiscCMDCommand : uFrame.MVVM.ViewModelCommand {
        private string _Argument;

        public string Argument {
            get {
                return this._Argument;
            }
            set {
                this._Argument = value;
            }
        }
    }
}
