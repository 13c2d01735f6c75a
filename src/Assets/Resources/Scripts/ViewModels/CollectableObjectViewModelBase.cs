/*
 * Adds to the stage element state an observable MagnetByMainObject flag and two command signals:
 * PickUp, with no argument, and FeverTimeEffect, which carries a float. Bind creates the wrapper
 * and signals after base.Bind. Read, Write, FillCommands and FillProperties each call the base
 * first and then append this class's members, so a stream gets the eleven stage element flags
 * before MagnetByMainObject.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class CollectableObjectViewModelBase : StageElementViewModel {
        /// <summary>
        /// Null until Bind creates it; MagnetByMainObject dereferences it and throws
        /// NullReferenceException if used before then.
        /// </summary>
        private P<bool> _MagnetByMainObjectProperty;
        
        private Signal<PickUpCommand> _PickUp;
        
        private Signal<FeverTimeEffectCommand> _FeverTimeEffect;

        public CollectableObjectViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<bool> MagnetByMainObjectProperty {
            get {
                return _MagnetByMainObjectProperty;
            }
            set {
                _MagnetByMainObjectProperty = value;
            }
        }

        public virtual bool MagnetByMainObject {
            get {
                return MagnetByMainObjectProperty.Value;
            }
            set {
                MagnetByMainObjectProperty.Value = value;
            }
        }

        public virtual Signal<PickUpCommand> PickUp {
            get {
                return _PickUp;
            }
            set {
                _PickUp = value;
            }
        }

        public virtual Signal<FeverTimeEffectCommand> FeverTimeEffect {
            get {
                return _FeverTimeEffect;
            }
            set {
                _FeverTimeEffect = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this.PickUp = new Signal<PickUpCommand>(this);
            this.FeverTimeEffect = new Signal<FeverTimeEffectCommand>(this);
            this._MagnetByMainObjectProperty = new P<bool>(this, "MagnetByMainObject");
        }
        
        /// <summary>
        /// Sends a new, empty PickUpCommand. The signal comes from Bind, so calling this earlier
        /// throws NullReferenceException.
        /// </summary>
        public virtual void ExecutePickUp() {
            PickUp.OnNext(new PickUpCommand());
        }
        
        /// <summary>
        /// The float is copied into the command's Argument; for example,
        /// ExecuteFeverTimeEffect(2.5f) sends a FeverTimeEffectCommand whose Argument is 2.5.
        /// </summary>
        public virtual void ExecuteFeverTimeEffect(float argument) {
            FeverTimeEffect.OnNext(new FeverTimeEffectCommand() {
                        Argument = argument
                    });
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Read after base.Read, in the same position Write gives it.
            this.MagnetByMainObject = stream.DeserializeBool("MagnetByMainObject");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("MagnetByMainObject", MagnetByMainObject);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("PickUp", this.PickUp) {
                    ParameterType = typeof(void)
                });
            // ParameterType float matches the Argument that ExecuteFeverTimeEffect sets; PickUp
            // above has none.
            list.Add(new ViewModelCommandInfo("FeverTimeEffect", this.FeverTimeEffect) {
                    ParameterType = typeof(float)
                });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Appended after the base's eleven stage element flags.
            list.Add(new ViewModelPropertyInfo(this._MagnetByMainObjectProperty, false, false, false, false));
        }
    }
}
