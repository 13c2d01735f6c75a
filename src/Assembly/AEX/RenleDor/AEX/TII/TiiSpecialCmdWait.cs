/*
 * A state-machine state whose only member returns its own class name as Name.
 */
namespace RenleDor.AEX {

    public class TiiSpecialCmdWait : Invert.StateMachine.State {

        public override string Name {
            get {
                return "TiiSpecialCmdWait";
            }
        }
    }
}
