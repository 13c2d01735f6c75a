/*
 * A state with transitions TFST_ClickAndNext and TFST_StartDraw, each held in a settable property.
 * The matching virtual methods pass the property's value at call time to the base Transition.
 */
namespace RenleDor.AEX {

    public class TFS_ShowHint_s9 : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_ClickAndNext;

        private Invert.StateMachine.StateTransition _TFST_StartDraw;

        public Invert.StateMachine.StateTransition TFST_ClickAndNext {
            get {
                return _TFST_ClickAndNext;
            }
            set {
                _TFST_ClickAndNext = value;
            }
        }

        public Invert.StateMachine.StateTransition TFST_StartDraw {
            get {
                return _TFST_StartDraw;
            }
            set {
                _TFST_StartDraw = value;
            }
        }

        /// <summary>
        /// Name is a hard-coded copy of the class name, so it stays the same if the type is
        /// renamed.
        /// </summary>
        public override string Name {
            get {
                return "TFS_ShowHint_s9";
            }
        }

        public virtual void TFST_ClickAndNextTransition() {
            Transition(TFST_ClickAndNext);
        }

        public virtual void TFST_StartDrawTransition() {
            Transition(TFST_StartDraw);
        }
    }
}
