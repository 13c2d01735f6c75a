/*
 * A state with two outgoing transitions, TFST_WinGame and TFST_ResetStage, each stored in a
 * settable property. TFST_WinGameTransition and TFST_ResetStageTransition hand the property's
 * current value to the base Transition method.
 */
namespace RenleDor.AEX {

    public class TFS_AfterDrawEnd_s8 : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_WinGame;

        private Invert.StateMachine.StateTransition _TFST_ResetStage;

        public Invert.StateMachine.StateTransition TFST_WinGame {
            get {
                return _TFST_WinGame;
            }
            set {
                _TFST_WinGame = value;
            }
        }

        public Invert.StateMachine.StateTransition TFST_ResetStage {
            get {
                return _TFST_ResetStage;
            }
            set {
                _TFST_ResetStage = value;
            }
        }

        /// <summary>
        /// Name is a fixed literal equal to the class name and does not follow a rename.
        /// </summary>
        public override string Name {
            get {
                return "TFS_AfterDrawEnd_s8";
            }
        }

        public virtual void TFST_WinGameTransition() {
            Transition(TFST_WinGame);
        }

        public virtual void TFST_ResetStageTransition() {
            Transition(TFST_ResetStage);
        }
    }
}
