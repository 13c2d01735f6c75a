/*
 * View model for a trail with three reactive values (a position, a direction vector and an emit
 * flag) and one argument-less command, TrailMark4Recording. Bind creates the signal and the three
 * P<> holders. The plain Position, DirectionVector and Emit accessors read and write through those
 * holders, Read and Write save them under matching keys, and FillProperties and FillCommands list
 * them. Bind therefore has to come before any other member is used.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class TrailObjectViewModelBase : uFrame.MVVM.ViewModel {
        /// <summary>
        /// Backing holders for the reactive values; each stays null until Bind assigns it.
        /// </summary>
        private P<Vector3> _PositionProperty;
        
        private P<Vector3> _DirectionVectorProperty;
        
        private P<bool> _EmitProperty;
        
        private Signal<TrailMark4RecordingCommand> _TrailMark4Recording;

        public TrailObjectViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<Vector3> PositionProperty {
            get {
                return _PositionProperty;
            }
            set {
                _PositionProperty = value;
            }
        }

        public virtual P<Vector3> DirectionVectorProperty {
            get {
                return _DirectionVectorProperty;
            }
            set {
                _DirectionVectorProperty = value;
            }
        }

        public virtual P<bool> EmitProperty {
            get {
                return _EmitProperty;
            }
            set {
                _EmitProperty = value;
            }
        }

        /// <summary>
        /// Unwraps PositionProperty.Value, so it throws NullReferenceException before Bind; setting
        /// it stores into the P&lt;Vector3&gt; holder rather than into a field.
        /// </summary>
        public virtual Vector3 Position {
            get {
                return PositionProperty.Value;
            }
            set {
                PositionProperty.Value = value;
            }
        }

        public virtual Vector3 DirectionVector {
            get {
                return DirectionVectorProperty.Value;
            }
            set {
                DirectionVectorProperty.Value = value;
            }
        }

        public virtual bool Emit {
            get {
                return EmitProperty.Value;
            }
            set {
                EmitProperty.Value = value;
            }
        }

        public virtual Signal<TrailMark4RecordingCommand> TrailMark4Recording {
            get {
                return _TrailMark4Recording;
            }
            set {
                _TrailMark4Recording = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this.TrailMark4Recording = new Signal<TrailMark4RecordingCommand>(this);
            // Assigns the backing fields directly, so an override of PositionProperty,
            // DirectionVectorProperty or EmitProperty sees no set call here; the name strings
            // match the keys that Read and Write use.
            this._PositionProperty = new P<Vector3>(this, "Position");
            this._DirectionVectorProperty = new P<Vector3>(this, "DirectionVector");
            this._EmitProperty = new P<bool>(this, "Emit");
        }
        
        /// <summary>
        /// Sends a new TrailMark4RecordingCommand through the signal; before Bind the signal is
        /// null and this throws.
        /// </summary>
        public virtual void ExecuteTrailMark4Recording() {
            TrailMark4Recording.OnNext(new TrailMark4RecordingCommand());
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // These keys must stay equal to the ones in Write. Each value is assigned through its
            // property, so the holders must already exist from Bind.
            this.Position = stream.DeserializeVector3("Position");
            this.DirectionVector = stream.DeserializeVector3("DirectionVector");
            this.Emit = stream.DeserializeBool("Emit");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeVector3("Position", Position);
            stream.SerializeVector3("DirectionVector", DirectionVector);
            stream.SerializeBool("Emit", Emit);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("TrailMark4Recording", this.TrailMark4Recording) {
                    ParameterType = typeof(void)
                });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Each holder is listed with all four flags false; before Bind these entries would
            // hold null.
            list.Add(new ViewModelPropertyInfo(this._PositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._DirectionVectorProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._EmitProperty, false, false, false, false));
        }
    }
}
