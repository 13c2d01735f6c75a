/*
 * A root menu view model that holds the type of the current screen and an observable collection of
 * screen view models. Bind creates both, so CurrentScreenType throws and Screens returns null
 * before Bind runs. Serialization covers only Screens, and only when the stream asks for deep
 * serialization. CurrentScreenType is neither written nor read.
 */
using System;
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class MenuRootViewModelBase : ViewModel {
        private P<System.Type> _CurrentScreenTypeProperty;
        
        private ModelCollection<MenuCommonScreenViewModel> _Screens;

        public MenuRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<System.Type> CurrentScreenTypeProperty {
            get {
                return _CurrentScreenTypeProperty;
            }
            set {
                _CurrentScreenTypeProperty = value;
            }
        }

        public virtual System.Type CurrentScreenType {
            get {
                return CurrentScreenTypeProperty.Value;
            }
            set {
                CurrentScreenTypeProperty.Value = value;
            }
        }

        public virtual ModelCollection<MenuCommonScreenViewModel> Screens {
            get {
                return _Screens;
            }
            set {
                _Screens = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this._CurrentScreenTypeProperty = new P<System.Type>(this, "CurrentScreenType");
            this._Screens = new ModelCollection<MenuCommonScreenViewModel>(this, "Screens");
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            if (stream.DeepSerialize) {
                // Clearing first makes a read replace the collection rather than append to it.
                // With a shallow stream, Screens is left as it was.
                this.Screens.Clear();
                this.Screens.AddRange(stream.DeserializeObjectArray<MenuCommonScreenViewModel>("Screens"));
            }
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            if (stream.DeepSerialize) {
                // Screens is written only for deep streams, which matches the condition in Read,
                // so a shallow write and read both leave the collection out.
                stream.SerializeArray<MenuCommonScreenViewModel>("Screens", this.Screens);
            }
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._CurrentScreenTypeProperty, false, false, false, false));
            // In this class, only Screens is registered with its first two flags true.
            list.Add(new ViewModelPropertyInfo(this._Screens, true, true, false, false));
        }
    }
}
