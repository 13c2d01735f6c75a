/*
 * State that TIIService's EndSection sets when a TII section ends finished.
 */
namespace RenleDor.AEX {

    public class TiiCompleted : Invert.StateMachine.State {

        public override string Name {
            get {
                return "TiiCompleted";
            }
        }
    }
}
