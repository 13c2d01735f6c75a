/*
 * Command carrying a DrawTipMode Value, handed whole to the GamePlayScreen controller's
 * GamePlayScreen_DrawTip.
 */
namespace RenleDor.AEX {
    public class GamePlayScreen_DrawTipCommand : uFrame.MVVM.ViewModelCommand {
        private DrawTipMode _Value;

        public DrawTipMode Value {
            get {
                return this._Value;
            }
            set {
                this._Value = value;
            }
        }
    }
}
