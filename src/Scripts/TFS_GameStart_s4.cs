/*
 * A state with TFST_ResetStage and TFST_CutSth as its transitions. The properties only store them,
 * and the two virtual methods pass the stored value to the base Transition at call time.
 */
namespace RenleDor.AEX {

    public class TFS_GameStart_s4 : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_ResetStage;

        private Invert.StateMachine.StateTransition _TFST_CutSth;

        public Invert.StateMachine.StateTransition TFST_ResetStage {
            get {
                return _TFST_ResetStage;
            }
            set {
                _TFST_ResetStage = value;
            }
        }

        public Invert.StateMachine.StateTransition TFST_CutSth {
            get {
                return _TFST_CutSth;
            }
            set {
                _TFST_CutSth = value;
            }
        }

        /// <summary>
        /// A fixed literal matching the class name, unaffected by a rename of the type.
        /// </summary>
        public override string Name {
            get {
                return "TFS_GameStart_s4";
            }
        }

        public virtual void TFST_ResetStageTransition() {
            Transition(TFST_ResetStage);
        }

        public virtual void TFST_CutSthTransition() {
            Transition(TFST_CutSth);
        }
    }
}
