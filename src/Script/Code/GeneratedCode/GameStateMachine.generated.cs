/*
 * State classes for the Invert.StateMachine library. Each state with an outgoing transition
 * exposes it as a settable StateTransition property, plus a virtual method that passes that
 * property to Transition. This file never assigns those properties, so which state a transition
 * leads to is decided where they are set. GainObject_Over has no transition of its own. Each
 * state's Name returns a fixed string equal to its class name.
 */
namespace RenleDor.AEX {
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.IOC;
    using UnityEngine;
    using Invert.StateMachine;
    
    
    public class GainObject_FlyToTarget : State {
        
        private StateTransition _GainObject_To_ArrivedTarget;
        
        public GainObject_FlyToTarget() {
        }
        
        /// <summary>
        /// Stays null until assigned, and GainObject_To_ArrivedTargetTransition passes whatever
        /// value it holds.
        /// </summary>
        public StateTransition GainObject_To_ArrivedTarget {
            get {
                return this._GainObject_To_ArrivedTarget;
            }
            set {
                this._GainObject_To_ArrivedTarget = value;
            }
        }
        
        /// <summary>
        /// The returned text matches the class name; renaming the class does not change it.
        /// </summary>
        public override string Name {
            get {
                return "GainObject_FlyToTarget";
            }
        }
        
        /// <summary>
        /// Virtual, so a subclass can run extra steps before or after the transition.
        /// </summary>
        public virtual void GainObject_To_ArrivedTargetTransition() {
            this.Transition(this.GainObject_To_ArrivedTarget);
        }
    }
    
    public class GainObject_ArrivedTarget : State {
        
        private StateTransition _GainObject_To_Over;
        
        public GainObject_ArrivedTarget() {
        }
        
        public StateTransition GainObject_To_Over {
            get {
                return this._GainObject_To_Over;
            }
            set {
                this._GainObject_To_Over = value;
            }
        }
        
        public override string Name {
            get {
                return "GainObject_ArrivedTarget";
            }
        }
        
        public virtual void GainObject_To_OverTransition() {
            this.Transition(this.GainObject_To_Over);
        }
    }
    
    /// <summary>
    /// Declares no StateTransition and no transition method.
    /// </summary>
    public class GainObject_Over : State {
        
        public GainObject_Over() {
        }
        
        public override string Name {
            get {
                return "GainObject_Over";
            }
        }
    }
    
    public class CollectingTip : State {
        
        private StateTransition _CollectOver;
        
        public CollectingTip() {
        }
        
        /// <summary>
        /// CollectingTip's only exit is this CollectOver property, fired through
        /// CollectOverTransition.
        /// </summary>
        public StateTransition CollectOver {
            get {
                return this._CollectOver;
            }
            set {
                this._CollectOver = value;
            }
        }
        
        public override string Name {
            get {
                return "CollectingTip";
            }
        }
        
        public virtual void CollectOverTransition() {
            this.Transition(this.CollectOver);
        }
    }
    
    public class BlackHoleStage : State {
        
        private StateTransition _Restart;
        
        public BlackHoleStage() {
        }
        
        /// <summary>
        /// Restart is BlackHoleStage's only transition and follows the same property-plus-method
        /// pattern.
        /// </summary>
        public StateTransition Restart {
            get {
                return this._Restart;
            }
            set {
                this._Restart = value;
            }
        }
        
        public override string Name {
            get {
                return "BlackHoleStage";
            }
        }
        
        public virtual void RestartTransition() {
            this.Transition(this.Restart);
        }
    }
}
