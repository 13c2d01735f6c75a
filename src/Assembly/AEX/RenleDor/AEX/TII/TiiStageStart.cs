/*
 * A state-machine state with no behavior beyond reporting its name, "TiiStageStart".
 */
namespace RenleDor.AEX {

    public class TiiStageStart : Invert.StateMachine.State {

        public override string Name {
            get {
                return "TiiStageStart";
            }
        }
    }
}
