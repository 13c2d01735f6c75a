/*
 * Command carrying one enable flag, handed whole to BG_BlackHoleStyle in the GamePlayScreen
 * controller.
 */
namespace RenleDor.AEX {
    public class BG_BlackHoleStyleCommand : uFrame.MVVM.ViewModelCommand {
        private bool _enable;

        public bool enable {
            get {
                return this._enable;
            }
            set {
                this._enable = value;
            }
        }
    }
}
