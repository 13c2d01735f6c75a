/*
 * Extends StageElementViewModel with three wrapped values: an EPD of type GDEElementPropertyData,
 * a LevelName string and an LSDIdx int. All three are created in Bind, which must run before any
 * accessor is used. Read and Write carry LevelName and LSDIdx after the base fields. EPD is not
 * part of the stream; it appears only in the FillProperties listing.
 */
using System.Collections.Generic;
using GameDataEditor;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class GizmoViewModelBase : StageElementViewModel {
        /// <summary>
        /// Not serialized, so after Read EPD keeps whatever value the object already held.
        /// </summary>
        private P<GDEElementPropertyData> _EPDProperty;
        
        private P<string> _LevelNameProperty;
        
        private P<int> _LSDIdxProperty;

        public GizmoViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<GDEElementPropertyData> EPDProperty {
            get {
                return _EPDProperty;
            }
            set {
                _EPDProperty = value;
            }
        }

        public virtual P<string> LevelNameProperty {
            get {
                return _LevelNameProperty;
            }
            set {
                _LevelNameProperty = value;
            }
        }

        public virtual P<int> LSDIdxProperty {
            get {
                return _LSDIdxProperty;
            }
            set {
                _LSDIdxProperty = value;
            }
        }

        public virtual GDEElementPropertyData EPD {
            get {
                return EPDProperty.Value;
            }
            set {
                EPDProperty.Value = value;
            }
        }

        public virtual string LevelName {
            get {
                return LevelNameProperty.Value;
            }
            set {
                LevelNameProperty.Value = value;
            }
        }

        public virtual int LSDIdx {
            get {
                return LSDIdxProperty.Value;
            }
            set {
                LSDIdxProperty.Value = value;
            }
        }

        public override void Bind() {
            base.Bind();
            // Base binding runs first. Each wrapper is named with its key, but EPD's key never
            // appears in the stream.
            this._EPDProperty = new P<GDEElementPropertyData>(this, "EPD");
            this._LevelNameProperty = new P<string>(this, "LevelName");
            this._LSDIdxProperty = new P<int>(this, "LSDIdx");
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Whatever string the stream returns, null included, goes straight into the wrapper,
            // because the setter does no check.
            this.LevelName = stream.DeserializeString("LevelName");
            this.LSDIdx = stream.DeserializeInt("LSDIdx");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Written in the same order Read reads them, LevelName before LSDIdx.
            stream.SerializeString("LevelName", LevelName);
            stream.SerializeInt("LSDIdx", LSDIdx);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // Registers all three wrappers, EPD included, with every flag false.
            list.Add(new ViewModelPropertyInfo(this._EPDProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LevelNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LSDIdxProperty, false, false, false, false));
        }
    }
}
