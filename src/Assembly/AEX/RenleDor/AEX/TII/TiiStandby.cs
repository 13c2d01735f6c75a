/*
 * A state-machine state that only reports its name, which matches the class name.
 */
namespace RenleDor.AEX {

    public class TiiStandby : Invert.StateMachine.State {

        public override string Name {
            get {
                return "TiiStandby";
            }
        }
    }
}
