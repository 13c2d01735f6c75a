/*
 * The state machine for the TII root's status, with seven states and starting in TiiStandby. Each
 * state is created on first access and then kept in its field, so TIIService's SetState calls and
 * Compose work on the same instances. Compose runs the base composition first. It then points each
 * state back at this machine and appends the states to the given list in a fixed order. Replacing
 * a state through its setter changes which object later reads, SetState and Compose see.
 */
namespace RenleDor.AEX {

    public class TiiSM : Invert.StateMachine.StateMachine {

        /// <summary>
        /// Passes the owning view model and the property name on to the base machine.
        /// </summary>
        public TiiSM(uFrame.MVVM.ViewModel vm, string propertyName)
: 
                base(vm, propertyName)
{
        }

        /// <summary>
        /// An unbound machine, with no view model and an empty property name.
        /// </summary>
        public TiiSM()
: 
                base(null, string.Empty)
{
        }

        /// <summary>
        /// A new machine starts in TiiStandby, the same state that EndSection(false) and the
        /// stage-animation clear return to.
        /// </summary>
        public override Invert.StateMachine.State StartState {
            get {
                return TiiStandby;
            }
        }
        #region StateVariables
        #region Variables

        /// <summary>
        /// Each backing field stays null until its property is first read.
        /// </summary>
        private TiiStandby _TiiStandby;

        private TiiTapNextWait _TiiTapNextWait;

        private TiiCompleted _TiiCompleted;

        private TiiStageStart _TiiStageStart;

        private TiiFailedCompleted _TiiFailedCompleted;

        private TiiTimer _TiiTimer;

        private TiiSpecialCmdWait _TiiSpecialCmdWait;
        #endregion

        #region Properties

        public virtual TiiStandby TiiStandby {
            get {
                // Lazy creation gives one shared instance per machine, unless the setter replaces
                // it.
                if ((_TiiStandby == null)) {
                    _TiiStandby = new TiiStandby();
                }
                return _TiiStandby;
            }
            set {
                _TiiStandby = value;
            }
        }

        public virtual TiiTapNextWait TiiTapNextWait {
            get {
                if ((_TiiTapNextWait == null)) {
                    _TiiTapNextWait = new TiiTapNextWait();
                }
                return _TiiTapNextWait;
            }
            set {
                _TiiTapNextWait = value;
            }
        }

        public virtual TiiCompleted TiiCompleted {
            get {
                if ((_TiiCompleted == null)) {
                    _TiiCompleted = new TiiCompleted();
                }
                return _TiiCompleted;
            }
            set {
                _TiiCompleted = value;
            }
        }

        public virtual TiiStageStart TiiStageStart {
            get {
                if ((_TiiStageStart == null)) {
                    _TiiStageStart = new TiiStageStart();
                }
                return _TiiStageStart;
            }
            set {
                _TiiStageStart = value;
            }
        }

        public virtual TiiFailedCompleted TiiFailedCompleted {
            get {
                if ((_TiiFailedCompleted == null)) {
                    _TiiFailedCompleted = new TiiFailedCompleted();
                }
                return _TiiFailedCompleted;
            }
            set {
                _TiiFailedCompleted = value;
            }
        }

        public virtual TiiTimer TiiTimer {
            get {
                if ((_TiiTimer == null)) {
                    _TiiTimer = new TiiTimer();
                }
                return _TiiTimer;
            }
            set {
                _TiiTimer = value;
            }
        }

        public virtual TiiSpecialCmdWait TiiSpecialCmdWait {
            get {
                if ((_TiiSpecialCmdWait == null)) {
                    _TiiSpecialCmdWait = new TiiSpecialCmdWait();
                }
                return _TiiSpecialCmdWait;
            }
            set {
                _TiiSpecialCmdWait = value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Compose reads every state property, so all seven states exist once it has run.
        /// </summary>
        public override void Compose(System.Collections.Generic.List<Invert.StateMachine.State> states) {
            // The base entries go into the list before the seven states.
            base.Compose(states);
            // Each state gets its back-reference to this machine before it is listed.
            TiiStandby.StateMachine = this;
            states.Add(TiiStandby);
            TiiTapNextWait.StateMachine = this;
            states.Add(TiiTapNextWait);
            TiiCompleted.StateMachine = this;
            states.Add(TiiCompleted);
            TiiStageStart.StateMachine = this;
            states.Add(TiiStageStart);
            TiiFailedCompleted.StateMachine = this;
            states.Add(TiiFailedCompleted);
            TiiTimer.StateMachine = this;
            states.Add(TiiTimer);
            TiiSpecialCmdWait.StateMachine = this;
            states.Add(TiiSpecialCmdWait);
        }
    }
}
