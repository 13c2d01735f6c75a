/*
 * Command carrying a float time_span, handed whole to the GamePlayScreen controller's
 * GamePlayScreen_Shock.
 */
namespace RenleDor.AEX {
    public class GamePlayScreen_ShockCommand : uFrame.MVVM.ViewModelCommand {
        private float _time_span;

        public float time_span {
            get {
                return this._time_span;
            }
            set {
                this._time_span = value;
            }
        }
    }
}
