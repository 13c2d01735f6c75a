/*
 * Ties a gift-box shop page to a GiftBoxScreenViewModel. It adds no seeded values, bindings or
 * commands of its own, so InitializeViewModel and Bind only defer to ShopSubScreenView.
 */
using uFrame.Kernel;
using uFrame.Attributes;
using System;
using uFrame.MVVM;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine.Serialization;
namespace RenleDor.AEX {
    /// <summary>
    /// A view that can be bound to the GiftBoxScreenViewModel
    /// </summary>
    public partial class GiftBoxScreenViewBase : ShopSubScreenView {
        
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType {
            get { return typeof(GiftBoxScreenViewModel); }
        }
        
        public GiftBoxScreenViewModel GiftBoxScreen {
            get {
                // An explicit cast: it returns null when no model is attached and throws
                // InvalidCastException when a model of another type is.
                return ((GiftBoxScreenViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
    }
}
