/*
 * Stage element view model carrying one argument-less command, OutOf. Bind creates its signal,
 * ExecuteOutOf sends a fresh OutOfCommand into it, and FillCommands registers it as "OutOf". Read
 * and Write add nothing to what StageElementViewModel stores.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class WorldEdgeViewModelBase : StageElementViewModel {
        private Signal<OutOfCommand> _OutOf;

        public WorldEdgeViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual Signal<OutOfCommand> OutOf {
            get {
                return _OutOf;
            }
            set {
                _OutOf = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this.OutOf = new Signal<OutOfCommand>(this);
        }
        
        /// <summary>
        /// Needs Bind first: before it the OutOf signal is null and this call throws
        /// NullReferenceException.
        /// </summary>
        public virtual void ExecuteOutOf() {
            OutOf.OnNext(new OutOfCommand());
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // ParameterType typeof(void) registers the command as taking no argument.
            list.Add(new ViewModelCommandInfo("OutOf", this.OutOf) {
                    ParameterType = typeof(void)
                });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
    }
}
