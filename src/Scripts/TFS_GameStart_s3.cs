/*
 * A state with three exits, TFST_ResetStage, TFST_CutSth and TFST_WinGame, each stored in a
 * settable StateTransition property. Each is fired by its own method, which passes the property's
 * current value to the base Transition.
 */
namespace RenleDor.AEX {

    public class TFS_GameStart_s3 : Invert.StateMachine.State {

        private Invert.StateMachine.StateTransition _TFST_ResetStage;

        private Invert.StateMachine.StateTransition _TFST_CutSth;

        private Invert.StateMachine.StateTransition _TFST_WinGame;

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

        public Invert.StateMachine.StateTransition TFST_WinGame {
            get {
                return _TFST_WinGame;
            }
            set {
                _TFST_WinGame = value;
            }
        }

        /// <summary>
        /// Returns a literal equal to the class name; the two must be kept in step by hand.
        /// </summary>
        public override string Name {
            get {
                return "TFS_GameStart_s3";
            }
        }

        /// <summary>
        /// The three transition methods are virtual, so a subclass can replace any one and keep the
        /// others.
        /// </summary>
        public virtual void TFST_ResetStageTransition() {
            Transition(TFST_ResetStage);
        }

        public virtual void TFST_CutSthTransition() {
            Transition(TFST_CutSth);
        }

        public virtual void TFST_WinGameTransition() {
            Transition(TFST_WinGame);
        }
    }
}
