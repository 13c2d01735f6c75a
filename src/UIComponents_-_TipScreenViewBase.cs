/*
 * Binds a message screen to a TipScreenViewModel. InitializeViewModel copies the view's Discribe
 * text into a newly attached model. When _BindDiscribe is set, Bind forwards each later value to
 * DiscribeChanged.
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
    /// A view that can be bound to the TipScreenViewModel
    /// </summary>
    public partial class TipScreenViewBase : MenuCommonScreenView {
        
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType {
            get { return typeof(TipScreenViewModel); }
        }
        
        public TipScreenViewModel TipScreen {
            get {
                return ((TipScreenViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            TipScreenViewModel toCast = ((TipScreenViewModel)(model));
            // Runs after the base call, so this text replaces any Discribe value the base
            // initialization set.
            toCast.Discribe = this._Discribe;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindDiscribe) {
                // _DiscribeOnlyWhenChanged is passed through to BindProperty unchanged.
                ViewBindings.BindProperty(this, this.TipScreen.DiscribeProperty, this.DiscribeChanged, this._DiscribeOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook that receives the new text; override it to show the message.
        /// </summary>
        public virtual void DiscribeChanged(string arg1) {
        }
    }
}
