/*
 * A state-machine state whose only member returns the string "TiiTapNextWait".
 */
namespace RenleDor.AEX {

    public class TiiTapNextWait : Invert.StateMachine.State {

        public override string Name {
            get {
                return "TiiTapNextWait";
            }
        }
    }
}
