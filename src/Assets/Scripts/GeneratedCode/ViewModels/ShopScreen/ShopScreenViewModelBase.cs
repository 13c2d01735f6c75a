/*
 * Declares the shop screen's observable state: a current-type property and a collection of
 * sub-screen view models. Bind creates both, and the property accessors and serialization depend
 * on that. Read and Write handle only the collection, and only when the stream asks for deep
 * serialization. FillProperties registers both members so the framework can find them by name.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Serialization;
using uFrame.Attributes;
using UnityEngine;
namespace RenleDor.AEX
{
    public class ShopScreenViewModelBase : MenuCommonScreenViewModel
    {
        private P<Type> _CurrentTypeProperty;
        
        private ModelCollection<ShopSubScreenViewModel> _ShopScreens;
        
        public ShopScreenViewModelBase (IEventAggregator aggregator) : base (aggregator)
        {
        }
        
        public virtual P<Type> CurrentTypeProperty
        {
            get
            {
                return _CurrentTypeProperty;
            }
            set
            {
                _CurrentTypeProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes through the property object made in Bind, so using it before Bind
        /// throws a null reference.
        /// </summary>
        public virtual Type CurrentType
        {
            get
            {
                return CurrentTypeProperty.Value;
            }
            set
            {
                CurrentTypeProperty.Value = value;
            }
        }
        
        public virtual ModelCollection<ShopSubScreenViewModel> ShopScreens
        {
            get
            {
                return _ShopScreens;
            }
            set
            {
                _ShopScreens = value;
            }
        }
        
        public override void Bind ()
        {
            base.Bind();
            // Initialize Properties
            this._CurrentTypeProperty = new P<Type>(this, "CurrentType");
            this._ShopScreens = new ModelCollection<ShopSubScreenViewModel>(this, "ShopScreens");
        }
        
        public override void Read (ISerializerStream stream)
        {
            base.Read(stream);
            // Read clears the collection before adding the stored array, so reading twice replaces
            // the sub-screens instead of appending. CurrentType is never read or written here.
            if (stream.DeepSerialize)
            {
                this.ShopScreens.Clear();
                this.ShopScreens.AddRange(stream.DeserializeObjectArray<ShopSubScreenViewModel>("ShopScreens"));
            }
        }
        
        public override void Write (ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                // Matches the "ShopScreens" key and the DeepSerialize check used in Read, so a
                // round trip restores the same sub-screens.
                stream.SerializeArray<ShopSubScreenViewModel>("ShopScreens", this.ShopScreens);
            }
        }
        
        protected override void FillCommands (List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties (List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CurrentTypeProperty, false, false, false, false));
            // The collection is registered with its first two flags set, while the type property
            // has all four cleared.
            list.Add(new ViewModelPropertyInfo(_ShopScreens, true, true, false, false));
        }
    }
}
