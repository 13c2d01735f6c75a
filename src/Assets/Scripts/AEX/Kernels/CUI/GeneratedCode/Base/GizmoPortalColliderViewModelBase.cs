/*
 * Base view model holding one reactive property, ParentVM, that points at a GizmoPortalViewModel.
 * Bind creates the property, so ParentVM can only be read or set once Bind has run; serialization
 * writes and reads the parent only when the stream deep-serializes, and FillProperties lists the
 * property for uFrame.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class GizmoPortalColliderViewModelBase : uFrame.MVVM.ViewModel {
        private P<GizmoPortalViewModel> _ParentVMProperty;

        public GizmoPortalColliderViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<GizmoPortalViewModel> ParentVMProperty {
            get {
                return _ParentVMProperty;
            }
            set {
                _ParentVMProperty = value;
            }
        }

        public virtual GizmoPortalViewModel ParentVM {
            get {
                return ParentVMProperty.Value;
            }
            set {
                ParentVMProperty.Value = value;
            }
        }

        public override void Bind() {
            base.Bind();
            // The property is named ParentVM, the same key Read and Write use for the stream.
            this._ParentVMProperty = new P<GizmoPortalViewModel>(this, "ParentVM");
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Without deep serialization the parent reference is neither written nor read, so it
            // keeps whatever value it had before.
            if (stream.DeepSerialize) {
                this.ParentVM = stream.DeserializeObject<GizmoPortalViewModel>("ParentVM");
            }
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                stream.SerializeObject("ParentVM", ParentVM);
            }
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._ParentVMProperty, true, false, false, false));
        }
    }
}
