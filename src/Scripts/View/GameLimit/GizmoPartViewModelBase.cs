/*
 * Links a gizmo part to its parent GizmoViewModel through one P wrapper that Bind creates. The
 * parent goes through the serializer stream only when DeepSerialize is set.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class GizmoPartViewModelBase : uFrame.MVVM.ViewModel {
        private P<GizmoViewModel> _ParentGizmoProperty;

        public GizmoPartViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<GizmoViewModel> ParentGizmoProperty {
            get {
                return _ParentGizmoProperty;
            }
            set {
                _ParentGizmoProperty = value;
            }
        }

        public virtual GizmoViewModel ParentGizmo {
            get {
                return ParentGizmoProperty.Value;
            }
            set {
                ParentGizmoProperty.Value = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this._ParentGizmoProperty = new P<GizmoViewModel>(this, "ParentGizmo");
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Without DeepSerialize the parent is neither read here nor written by Write, so
            // ParentGizmo keeps whatever value it already had.
            if (stream.DeepSerialize) {
                this.ParentGizmo = stream.DeserializeObject<GizmoViewModel>("ParentGizmo");
            }
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                // Uses the same DeepSerialize check as Read, so a stream written without it
                // carries no ParentGizmo key for Read to look for.
                stream.SerializeObject("ParentGizmo", ParentGizmo);
            }
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Unlike the value properties in the other view models, this view-model-typed property
            // passes true as its first flag.
            list.Add(new ViewModelPropertyInfo(this._ParentGizmoProperty, true, false, false, false));
        }
    }
}
