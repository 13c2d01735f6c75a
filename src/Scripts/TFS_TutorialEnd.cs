/*
 * A state whose only exit, TFST_ResetStage, is kept in a settable property and passed to the base
 * Transition by TFST_ResetStageTransition. Name returns a literal equal to the class name.
 */
namespace RenleDor.AEX {

    public class TFS_TutorialEnd : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_ResetStage;

        public Invert.StateMachine.StateTransition TFST_ResetStage {
            get {
                return _TFST_ResetStage;
            }
            set {
                _TFST_ResetStage = value;
            }
        }

        public override string Name {
            get {
                return "TFS_TutorialEnd";
            }
        }

        public virtual void TFST_ResetStageTransition() {
            Transition(TFST_ResetStage);
        }
    }
}
