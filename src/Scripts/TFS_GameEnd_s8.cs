/*
 * A state whose transitions, TFST_ResetStage and TFST_ClickAndNext, are held in settable
 * properties. Each matching method calls the base Transition with the property's current value, so
 * reassigning a property redirects later calls.
 */
namespace RenleDor.AEX {

    public class TFS_GameEnd_s8 : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_ResetStage;

        private Invert.StateMachine.StateTransition _TFST_ClickAndNext;

        public Invert.StateMachine.StateTransition TFST_ResetStage {
            get {
                return _TFST_ResetStage;
            }
            set {
                _TFST_ResetStage = value;
            }
        }

        public Invert.StateMachine.StateTransition TFST_ClickAndNext {
            get {
                return _TFST_ClickAndNext;
            }
            set {
                _TFST_ClickAndNext = value;
            }
        }

        /// <summary>
        /// A fixed literal equal to the class name; it is not derived from the type.
        /// </summary>
        public override string Name {
            get {
                return "TFS_GameEnd_s8";
            }
        }

        public virtual void TFST_ResetStageTransition() {
            Transition(TFST_ResetStage);
        }

        public virtual void TFST_ClickAndNextTransition() {
            Transition(TFST_ClickAndNext);
        }
    }
}
