/*
 * A state with TFST_ResetStage and TFST_DrawSth transitions, each kept in a plain property. Its
 * matching virtual method passes the property's value at that moment to the base Transition.
 */
namespace RenleDor.AEX {

    public class TFS_GameStart_s8 : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_ResetStage;

        private Invert.StateMachine.StateTransition _TFST_DrawSth;

        public Invert.StateMachine.StateTransition TFST_ResetStage {
            get {
                return _TFST_ResetStage;
            }
            set {
                _TFST_ResetStage = value;
            }
        }

        public Invert.StateMachine.StateTransition TFST_DrawSth {
            get {
                return _TFST_DrawSth;
            }
            set {
                _TFST_DrawSth = value;
            }
        }

        /// <summary>
        /// A literal equal to the class name; a rename must change both together.
        /// </summary>
        public override string Name {
            get {
                return "TFS_GameStart_s8";
            }
        }

        public virtual void TFST_ResetStageTransition() {
            Transition(TFST_ResetStage);
        }

        public virtual void TFST_DrawSthTransition() {
            Transition(TFST_DrawSth);
        }
    }
}
