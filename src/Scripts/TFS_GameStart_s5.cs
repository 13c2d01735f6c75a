/*
 * A state whose two exits, TFST_ResetStage and TFST_DelSth, are settable StateTransition
 * properties. TFST_ResetStageTransition and TFST_DelSthTransition each forward the stored value to
 * the base Transition.
 */
namespace RenleDor.AEX {

    public class TFS_GameStart_s5 : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_ResetStage;

        private Invert.StateMachine.StateTransition _TFST_DelSth;

        public Invert.StateMachine.StateTransition TFST_ResetStage {
            get {
                return _TFST_ResetStage;
            }
            set {
                _TFST_ResetStage = value;
            }
        }

        public Invert.StateMachine.StateTransition TFST_DelSth {
            get {
                return _TFST_DelSth;
            }
            set {
                _TFST_DelSth = value;
            }
        }

        /// <summary>
        /// Name is hard-coded to the class name's text, so renaming the class alone leaves it
        /// stale.
        /// </summary>
        public override string Name {
            get {
                return "TFS_GameStart_s5";
            }
        }

        public virtual void TFST_ResetStageTransition() {
            Transition(TFST_ResetStage);
        }

        public virtual void TFST_DelSthTransition() {
            Transition(TFST_DelSth);
        }
    }
}
