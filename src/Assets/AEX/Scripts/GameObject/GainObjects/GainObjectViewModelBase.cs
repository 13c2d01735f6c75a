/*
 * Holds the state of one gain object: a position, a target position, a delay, a flight duration, a
 * multiple, a type string and a status kept by a GainObjectStatus object, plus two parameterless
 * command signals. Bind creates every wrapper and signal, so the plain properties and Execute
 * methods need it to have run first. Read and Write move six of these values through a serializer
 * stream in the same order, storing the status by its state name; GainsType is not part of that
 * stream. GainObjectViewModel adds a score lookup keyed on GainsType.
 */
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class GainObjectViewModelBase : ViewModel
    {
        /// <summary>
        /// Status wrapper of type GainObjectStatus rather than P&lt;T&gt;; its Value is a State,
        /// and Bind creates it last.
        /// </summary>
        private GainObjectStatus _StatusProperty;

        private P<Vector3> _PositionProperty;

        private P<float> _DelayTimeProperty;

        private P<string> _GainsTypeProperty;

        private P<float> _FlyDurationProperty;

        private P<Vector3> _TargetPositionProperty;

        private P<float> _MultipleProperty;

        private Signal<BeGainedCommand> _BeGained;

        private Signal<ShineCommand> _Shine;

        public GainObjectViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual GainObjectStatus StatusProperty
        {
            get
            {
                return this._StatusProperty;
            }
            set
            {
                this._StatusProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes the current State through StatusProperty.Value, so like the other plain
        /// properties it needs Bind to have created the wrapper.
        /// </summary>
        public virtual State Status
        {
            get
            {
                return this.StatusProperty.Value;
            }
            set
            {
                this.StatusProperty.Value = value;
            }
        }

        public virtual P<Vector3> PositionProperty
        {
            get
            {
                return this._PositionProperty;
            }
            set
            {
                this._PositionProperty = value;
            }
        }

        public virtual P<float> DelayTimeProperty
        {
            get
            {
                return this._DelayTimeProperty;
            }
            set
            {
                this._DelayTimeProperty = value;
            }
        }

        public virtual P<string> GainsTypeProperty
        {
            get
            {
                return this._GainsTypeProperty;
            }
            set
            {
                this._GainsTypeProperty = value;
            }
        }

        public virtual P<float> FlyDurationProperty
        {
            get
            {
                return this._FlyDurationProperty;
            }
            set
            {
                this._FlyDurationProperty = value;
            }
        }

        public virtual P<Vector3> TargetPositionProperty
        {
            get
            {
                return this._TargetPositionProperty;
            }
            set
            {
                this._TargetPositionProperty = value;
            }
        }

        public virtual P<float> MultipleProperty
        {
            get
            {
                return this._MultipleProperty;
            }
            set
            {
                this._MultipleProperty = value;
            }
        }

        /// <summary>
        /// Plain accessor over PositionProperty.Value; DelayTime, GainsType, FlyDuration,
        /// TargetPosition and Multiple below follow the same pattern with their own wrappers.
        /// </summary>
        public virtual Vector3 Position
        {
            get
            {
                return this.PositionProperty.Value;
            }
            set
            {
                this.PositionProperty.Value = value;
            }
        }

        public virtual float DelayTime
        {
            get
            {
                return this.DelayTimeProperty.Value;
            }
            set
            {
                this.DelayTimeProperty.Value = value;
            }
        }

        /// <summary>
        /// GainsType lives only in its wrapper: Read and Write skip it, so after a Read it keeps
        /// whatever value it held before.
        /// </summary>
        public virtual string GainsType
        {
            get
            {
                return this.GainsTypeProperty.Value;
            }
            set
            {
                this.GainsTypeProperty.Value = value;
            }
        }

        public virtual float FlyDuration
        {
            get
            {
                return this.FlyDurationProperty.Value;
            }
            set
            {
                this.FlyDurationProperty.Value = value;
            }
        }

        public virtual Vector3 TargetPosition
        {
            get
            {
                return this.TargetPositionProperty.Value;
            }
            set
            {
                this.TargetPositionProperty.Value = value;
            }
        }

        public virtual float Multiple
        {
            get
            {
                return this.MultipleProperty.Value;
            }
            set
            {
                this.MultipleProperty.Value = value;
            }
        }

        public virtual Signal<BeGainedCommand> BeGained
        {
            get
            {
                return this._BeGained;
            }
            set
            {
                this._BeGained = value;
            }
        }

        public virtual Signal<ShineCommand> Shine
        {
            get
            {
                return this._Shine;
            }
            set
            {
                this._Shine = value;
            }
        }

        public override void Bind()
        {
            // Base binding comes first, then the two signals, then the six P<T> wrappers, each
            // named with the key Read and Write use, and finally the status object.
            base.Bind();
            this.BeGained = new Signal<BeGainedCommand>(this);
            this.Shine = new Signal<ShineCommand>(this);
            this._PositionProperty = new P<Vector3>(this, "Position");
            this._DelayTimeProperty = new P<float>(this, "DelayTime");
            this._GainsTypeProperty = new P<string>(this, "GainsType");
            this._FlyDurationProperty = new P<float>(this, "FlyDuration");
            this._TargetPositionProperty = new P<Vector3>(this, "TargetPosition");
            this._MultipleProperty = new P<float>(this, "Multiple");
            this._StatusProperty = new GainObjectStatus(this, "Status");
        }

        /// <summary>
        /// Sends a new BeGainedCommand into its signal; ExecuteShine below does the same for Shine.
        /// </summary>
        public virtual void ExecuteBeGained()
        {
            this.BeGained.OnNext(new BeGainedCommand());
        }

        public virtual void ExecuteShine()
        {
            this.Shine.OnNext(new ShineCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // After the base state the order matches Write: Position, DelayTime, Status,
            // FlyDuration, TargetPosition, Multiple.
            this.Position = stream.DeserializeVector3("Position");
            this.DelayTime = stream.DeserializeFloat("DelayTime");
            // Status is restored by name: the stored string goes to SetState on the status object
            // instead of being assigned to Status.
            this._StatusProperty.SetState(stream.DeserializeString("Status"));
            this.FlyDuration = stream.DeserializeFloat("FlyDuration");
            this.TargetPosition = stream.DeserializeVector3("TargetPosition");
            this.Multiple = stream.DeserializeFloat("Multiple");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeVector3("Position", this.Position);
            stream.SerializeFloat("DelayTime", this.DelayTime);
            // Only the current state's Name is written, so Read can rebuild the state from that
            // string through SetState.
            stream.SerializeString("Status", this.Status.Name);
            stream.SerializeFloat("FlyDuration", this.FlyDuration);
            stream.SerializeVector3("TargetPosition", this.TargetPosition);
            stream.SerializeFloat("Multiple", this.Multiple);
        }

        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Both commands are registered as taking no parameter, matching the Execute methods
            // that send argument-free commands.
            list.Add(new ViewModelCommandInfo("BeGained", this.BeGained)
            {
                ParameterType = typeof(void)
            });
            list.Add(new ViewModelCommandInfo("Shine", this.Shine)
            {
                ParameterType = typeof(void)
            });
        }

        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // GainsType is listed here even though it is not serialized, and Status sits between
            // DelayTime and FlyDuration, as it does in Read and Write.
            list.Add(new ViewModelPropertyInfo(this._PositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._DelayTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GainsTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._StatusProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FlyDurationProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TargetPositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MultipleProperty, false, false, false, false));
        }
    }
}
