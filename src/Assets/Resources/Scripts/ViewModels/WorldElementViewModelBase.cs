/*
 * Stage element view model that adds no commands, properties or serialized values: each override
 * only passes the call on to StageElementViewModel, so all of its behaviour comes from the base.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class WorldElementViewModelBase : StageElementViewModel {

        public WorldElementViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// Any state added to this class would be created here after base.Bind, in the same order
        /// the other view models here use.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
    }
}
