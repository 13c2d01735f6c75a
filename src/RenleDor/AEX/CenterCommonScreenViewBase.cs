/*
 * Pairs a menu screen view with CenterCommonScreenViewModel: ViewModelType tells the framework
 * which view model to bind, and CenterCommonScreen exposes it typed. The remaining overrides only
 * defer to the base.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
namespace RenleDor.AEX {
    public class CenterCommonScreenViewBase : MenuCommonScreenView {
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(CenterCommonScreenViewModel);
            }
        }
        
        public CenterCommonScreenViewModel CenterCommonScreen {
            get {
                // Throws InvalidCastException if a view model of another type is bound.
                return ((CenterCommonScreenViewModel)(this.ViewModelObject));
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
