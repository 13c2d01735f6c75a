using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class TutorialRootViewModelBase : ViewModel {
        private P<string> _StageIdProperty;
        
        private P<GameViewModel> _GameProperty;
        
        private P<bool> _AssetsBundleLoadedProperty;

        public TutorialRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<string> StageIdProperty {
            get {
                return _StageIdProperty;
            }
            set {
                _StageIdProperty = value;
            }
        }

        public virtual P<GameViewModel> GameProperty {
            get {
                return _GameProperty;
            }
            set {
                _GameProperty = value;
            }
        }

        public virtual P<bool> AssetsBundleLoadedProperty {
            get {
                return _AssetsBundleLoadedProperty;
            }
            set {
                _AssetsBundleLoadedProperty = value;
            }
        }

        public virtual string StageId {
            get {
                return StageIdProperty.Value;
            }
            set {
                StageIdProperty.Value = value;
            }
        }

        public virtual GameViewModel Game {
            get {
                return GameProperty.Value;
            }
            set {
                GameProperty.Value = value;
            }
        }

        public virtual bool AssetsBundleLoaded {
            get {
                return AssetsBundleLoadedProperty.Value;
            }
            set {
                AssetsBundleLoadedProperty.Value = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this._StageIdProperty = new P<string>(this, "StageId");
            this._GameProperty = new P<GameViewModel>(this, "Game");
            this._AssetsBundleLoadedProperty = new P<bool>(this, "AssetsBundleLoaded");
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.StageId = stream.DeserializeString("StageId");
            this.AssetsBundleLoaded = stream.DeserializeBool("AssetsBundleLoaded");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("StageId", StageId);
            stream.SerializeBool("AssetsBundleLoaded", AssetsBundleLoaded);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._StageIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._AssetsBundleLoadedProperty, false, false, false, false));
        }
    }
}
