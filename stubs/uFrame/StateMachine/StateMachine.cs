// Stands in for Invert.StateMachine: a view model property whose value is the current state, moved on by triggers along transitions.
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;

namespace Invert.StateMachine
{
    // Compose(states) builds the states, transitions and triggers at construction; the value starts at StartState.
    public class StateMachine : P<State>
    {
        readonly List<StateTransition> transitions = new List<StateTransition>();
        readonly List<State> states = new List<State>();

        public StateMachine(ViewModel owner, string propertyName) : base(owner, propertyName)
        {
            Compose(states);
            foreach (var state in states) if (state.StateMachine == null) state.StateMachine = this;
            var start = StartState;
            if (start != null)
            {
                if (start.StateMachine == null) start.StateMachine = this;
                Value = start;
            }
        }

        public List<StateTransition> Transitions { get { return transitions; } }

        public virtual State StartState { get { return null; } }

        public State CurrentState { get { return Value; } }

        public virtual void Compose(List<State> states) { }

        // Moves from the transition's state (the current one) to its target.
        public void Transition(StateTransition transition)
        {
            if (transition == null || transition.To == null) return;
            if (transition.From != null && Value != null && transition.From != Value) return;
            Value = transition.To;
        }

        // The current state's transition for the trigger, if it has one.
        public void Trigger(StateMachineTrigger trigger)
        {
            var current = Value;
            if (current != null) current.Trigger(trigger);
        }

        public void SetState(State state)
        {
            if (state == null) return;
            if (state.StateMachine == null) state.StateMachine = this;
            Value = state;
        }

        public void SetState(string stateName)
        {
            var state = states.FirstOrDefault(s => s.Name == stateName);
            if (state != null) SetState(state);
        }
    }

    public class State
    {
        readonly List<KeyValuePair<StateMachineTrigger, StateTransition>> triggers = new List<KeyValuePair<StateMachineTrigger, StateTransition>>();

        public virtual string Name { get { return GetType().Name; } }

        public StateMachine StateMachine { get; set; }

        public void AddTrigger(StateMachineTrigger trigger, StateTransition transition)
        {
            triggers.Add(new KeyValuePair<StateMachineTrigger, StateTransition>(trigger, transition));
        }

        public void Transition(StateTransition transition)
        {
            var machine = StateMachine ?? (transition == null || transition.From == null ? null : transition.From.StateMachine);
            if (machine != null) machine.Transition(transition);
        }

        public virtual void Trigger(StateMachineTrigger trigger)
        {
            foreach (var t in triggers)
                if (t.Key == trigger || (t.Key != null && trigger != null && t.Key.Name == trigger.Name && t.Key.StateMachine == trigger.StateMachine))
                {
                    Transition(t.Value);
                    return;
                }
        }

        public override string ToString() { return Name; }
    }

    public class StateTransition
    {
        public StateTransition(string name, State from, State to)
        {
            Name = name;
            From = from;
            To = to;
        }

        public string Name { get; set; }
        public State From { get; set; }
        public State To { get; set; }
    }

    // OnNext(true) fires the current state's transition for this trigger.
    public class StateMachineTrigger : IObserver<bool>
    {
        public StateMachineTrigger(StateMachine stateMachine, string name)
        {
            StateMachine = stateMachine;
            Name = name;
        }

        public StateMachine StateMachine { get; set; }
        public string Name { get; set; }

        public void OnNext(bool value)
        {
            if (value && StateMachine != null) StateMachine.Trigger(this);
        }

        // A computed bool that fires the trigger each time it turns true.
        public void AddComputer(P<bool> computer)
        {
            computer.Subscribe(this);
        }

        public void OnError(Exception error) { }
        public void OnCompleted() { }
    }
}
