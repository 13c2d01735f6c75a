/*
 * A state with one exit, TFST_LoginModeEnter, stored in a settable property.
 * TFST_LoginModeEnterTransition passes it to the base Transition, and Name returns a literal equal
 * to the class name.
 */
namespace RenleDor.AEX {

    public class TFS_LoginModeChoose : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_LoginModeEnter;

        public Invert.StateMachine.StateTransition TFST_LoginModeEnter {
            get {
                return _TFST_LoginModeEnter;
            }
            set {
                _TFST_LoginModeEnter = value;
            }
        }

        public override string Name {
            get {
                return "TFS_LoginModeChoose";
            }
        }

        public virtual void TFST_LoginModeEnterTransition() {
            Transition(TFST_LoginModeEnter);
        }
    }
}
