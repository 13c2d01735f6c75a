/*
 * A state with a single transition, TFST_PreStartOver, kept in a settable property and handed to
 * the base Transition by its virtual method. Name is a fixed literal of the class name.
 */
namespace RenleDor.AEX {

    public class TFS_PreStart_s3 : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_PreStartOver;

        public Invert.StateMachine.StateTransition TFST_PreStartOver {
            get {
                return _TFST_PreStartOver;
            }
            set {
                _TFST_PreStartOver = value;
            }
        }

        public override string Name {
            get {
                return "TFS_PreStart_s3";
            }
        }

        public virtual void TFST_PreStartOverTransition() {
            Transition(TFST_PreStartOver);
        }
    }
}
