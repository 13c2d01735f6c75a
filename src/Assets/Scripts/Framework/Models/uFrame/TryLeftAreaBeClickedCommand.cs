/*
 * A view-model command whose only payload, Argument, is a callback taking a CoolDownStatus.
 */
namespace RenleDor.AEX {
    public class TryLeftAreaBeClickedCommand : uFrame.MVVM.ViewModelCommand {
        private System.Action<CoolDownStatus> _Argument;

        public System.Action<CoolDownStatus> Argument {
            get {
                return this._Argument;
            }
            set {
                this._Argument = value;
            }
        }
    }
}
