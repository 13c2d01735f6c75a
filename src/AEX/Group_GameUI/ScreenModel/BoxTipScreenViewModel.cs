/*
 * A view model that adds two no-argument commands, GetStoreBox and GiveUpBox, and three public
 * fields to MenuCommonScreenViewModel. Bind creates the signals after the base class's binding, so
 * the Execute methods fail if called before it. Read, Write and FillProperties only call the base
 * class, so this class adds nothing to what is serialized or listed as a property.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class BoxTipScreenViewModel : MenuCommonScreenViewModel {
        /// <summary>
        /// state, CurrentBoxType and StageId are plain fields outside Read and Write, so they are
        /// not saved with the view model; StageId starts at 0.
        /// </summary>
        public OpenBoxState state;
        
        public BoxType CurrentBoxType;
        
        public int StageId;
        
        private Signal<GetStoreBoxCommand> _GetStoreBox;
        
        private Signal<GiveUpBoxCommand> _GiveUpBox;

        public BoxTipScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual Signal<GetStoreBoxCommand> GetStoreBox {
            get {
                return _GetStoreBox;
            }
            set {
                _GetStoreBox = value;
            }
        }

        public virtual Signal<GiveUpBoxCommand> GiveUpBox {
            get {
                return _GiveUpBox;
            }
            set {
                _GiveUpBox = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this.GetStoreBox = new Signal<GetStoreBoxCommand>(this);
            this.GiveUpBox = new Signal<GiveUpBoxCommand>(this);
        }
        
        public virtual void ExecuteGetStoreBox() {
            GetStoreBox.OnNext(new GetStoreBoxCommand());
        }
        
        public virtual void ExecuteGiveUpBox() {
            GiveUpBox.OnNext(new GiveUpBoxCommand());
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
        }

        /// <summary>
        /// Lists GetStoreBox, then GiveUpBox, after the base class's commands; neither takes a
        /// parameter.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("GetStoreBox", this.GetStoreBox) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("GiveUpBox", this.GiveUpBox) {
                    ParameterType = typeof(void)
                });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
        }
    }
}
