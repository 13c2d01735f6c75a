/*
 * Stage element view model that exposes one argument-less command, Reach. Bind creates its signal,
 * ExecuteReach pushes a new ReachCommand into it, and FillCommands lists it under the name
 * "Reach". The class holds no state of its own to read or write, so serialization is left to
 * StageElementViewModel.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class TargetObjectViewModelBase : StageElementViewModel {
        private Signal<ReachCommand> _Reach;

        public TargetObjectViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual Signal<ReachCommand> Reach {
            get {
                return _Reach;
            }
            set {
                _Reach = value;
            }
        }

        public override void Bind() {
            base.Bind();
            // Must run before ExecuteReach or FillCommands: until then Reach is null, so
            // ExecuteReach would throw and FillCommands would list a null signal.
            this.Reach = new Signal<ReachCommand>(this);
        }
        
        public virtual void ExecuteReach() {
            Reach.OnNext(new ReachCommand());
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("Reach", this.Reach) {
                    ParameterType = typeof(void)
                });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
    }
}
