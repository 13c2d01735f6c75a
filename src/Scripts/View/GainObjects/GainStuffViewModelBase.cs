/*
 * Holds four integer gain values, for coins and for A, B and C power, each kept in a P<int>
 * wrapper that Bind creates and names after its property. The plain int accessors read and write
 * the wrapper's Value. Read and Write move the same four values through the serializer stream
 * under matching string keys, and FillProperties lists the wrappers. Bind must run before any int
 * accessor or Read, because until then the wrapper fields are null.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class GainStuffViewModelBase : uFrame.MVVM.ViewModel {
        /// <summary>
        /// Null until Bind; the four wrapper fields are assigned only there or through the virtual
        /// setters below.
        /// </summary>
        private P<int> _GainCoinsProperty;
        
        private P<int> _GainPropAPowerProperty;
        
        private P<int> _GainPropBPowerProperty;
        
        private P<int> _GainPropCPowerProperty;

        public GainStuffViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<int> GainCoinsProperty {
            get {
                return _GainCoinsProperty;
            }
            set {
                _GainCoinsProperty = value;
            }
        }

        public virtual P<int> GainPropAPowerProperty {
            get {
                return _GainPropAPowerProperty;
            }
            set {
                _GainPropAPowerProperty = value;
            }
        }

        public virtual P<int> GainPropBPowerProperty {
            get {
                return _GainPropBPowerProperty;
            }
            set {
                _GainPropBPowerProperty = value;
            }
        }

        public virtual P<int> GainPropCPowerProperty {
            get {
                return _GainPropCPowerProperty;
            }
            set {
                _GainPropCPowerProperty = value;
            }
        }

        /// <summary>
        /// Forwards to the wrapper's Value, so it throws a NullReferenceException if called before
        /// Bind or after the wrapper property was set to null.
        /// </summary>
        public virtual int GainCoins {
            get {
                return GainCoinsProperty.Value;
            }
            set {
                GainCoinsProperty.Value = value;
            }
        }

        public virtual int GainPropAPower {
            get {
                return GainPropAPowerProperty.Value;
            }
            set {
                GainPropAPowerProperty.Value = value;
            }
        }

        public virtual int GainPropBPower {
            get {
                return GainPropBPowerProperty.Value;
            }
            set {
                GainPropBPowerProperty.Value = value;
            }
        }

        public virtual int GainPropCPower {
            get {
                return GainPropCPowerProperty.Value;
            }
            set {
                GainPropCPowerProperty.Value = value;
            }
        }

        /// <summary>
        /// Base binding runs first, then each wrapper is built with this view model and the same
        /// name string that Read and Write use as their key.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._GainCoinsProperty = new P<int>(this, "GainCoins");
            this._GainPropAPowerProperty = new P<int>(this, "GainPropAPower");
            this._GainPropBPowerProperty = new P<int>(this, "GainPropBPower");
            this._GainPropCPowerProperty = new P<int>(this, "GainPropCPower");
        }

        /// <summary>
        /// Base fields are read first, in the same order Write uses. Each value goes through the
        /// int setter, so a stream written by Write with GainCoins 5 restores GainCoins to 5.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.GainCoins = stream.DeserializeInt("GainCoins");
            this.GainPropAPower = stream.DeserializeInt("GainPropAPower");
            this.GainPropBPower = stream.DeserializeInt("GainPropBPower");
            this.GainPropCPower = stream.DeserializeInt("GainPropCPower");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("GainCoins", GainCoins);
            stream.SerializeInt("GainPropAPower", GainPropAPower);
            stream.SerializeInt("GainPropBPower", GainPropBPower);
            stream.SerializeInt("GainPropCPower", GainPropCPower);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }

        /// <summary>
        /// Registers the four wrappers in declaration order, all with every flag false.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._GainCoinsProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GainPropAPowerProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GainPropBPowerProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GainPropCPowerProperty, false, false, false, false));
        }
    }
}
