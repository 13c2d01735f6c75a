/*
 * A state offering two exits, TFST_AssetsReady and TFST_AssetsReadyForTest. Each is a settable
 * StateTransition that is null until assigned, and its matching method passes whatever the
 * property holds at call time to Transition.
 */
namespace RenleDor.AEX {

    public class TFS_Assets : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_AssetsReady;

        private Invert.StateMachine.StateTransition _TFST_AssetsReadyForTest;

        public Invert.StateMachine.StateTransition TFST_AssetsReady {
            get {
                return _TFST_AssetsReady;
            }
            set {
                _TFST_AssetsReady = value;
            }
        }

        public Invert.StateMachine.StateTransition TFST_AssetsReadyForTest {
            get {
                return _TFST_AssetsReadyForTest;
            }
            set {
                _TFST_AssetsReadyForTest = value;
            }
        }

        /// <summary>
        /// Returns a literal that matches the class name; renaming the class leaves this string
        /// unchanged.
        /// </summary>
        public override string Name {
            get {
                return "TFS_Assets";
            }
        }

        public virtual void TFST_AssetsReadyTransition() {
            Transition(TFST_AssetsReady);
        }

        public virtual void TFST_AssetsReadyForTestTransition() {
            Transition(TFST_AssetsReadyForTest);
        }
    }
}
