/*
 * State set when a node fails without a rollback node, or when a standalone stage is lost.
 */
namespace RenleDor.AEX {

    public class TiiFailedCompleted : Invert.StateMachine.State {

        public override string Name {
            get {
                return "TiiFailedCompleted";
            }
        }
    }
}
