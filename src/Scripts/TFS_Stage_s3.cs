/*
 * A state with one transition, TFST_StageReady, held in a settable property.
 * TFST_StageReadyTransition passes its current value to the base Transition, and Name returns the
 * class name as a literal.
 */
namespace RenleDor.AEX {

    public class TFS_Stage_s3 : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_StageReady;

        public Invert.StateMachine.StateTransition TFST_StageReady {
            get {
                return _TFST_StageReady;
            }
            set {
                _TFST_StageReady = value;
            }
        }

        public override string Name {
            get {
                return "TFS_Stage_s3";
            }
        }

        public virtual void TFST_StageReadyTransition() {
            Transition(TFST_StageReady);
        }
    }
}
