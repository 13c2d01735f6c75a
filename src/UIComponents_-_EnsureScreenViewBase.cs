/*
 * Binds a confirmation screen to an EnsureScreenViewModel. When a model is attached, it seeds
 * Title and Discribe from the view's own values, then observes only Discribe through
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
    /// A view that can be bound to the EnsureScreenViewModel
    /// </summary>
    public partial class EnsureScreenViewBase : MenuCommonScreenView {
        
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType {
            get { return typeof(EnsureScreenViewModel); }
        }
        
        public EnsureScreenViewModel EnsureScreen {
            get {
                return ((EnsureScreenViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            EnsureScreenViewModel toCast = ((EnsureScreenViewModel)(model));
            toCast.Title = this._Title;
            // Title is written here only once. Bind subscribes to Discribe alone, so no hook in
            // this class reacts to later Title changes.
            toCast.Discribe = this._Discribe;
        }
        
        public override void Bind() {
            base.Bind();
            // The binding is made only when _BindDiscribe is set. _DiscribeOnlyWhenChanged is
            // passed through to BindProperty unchanged.
            if (this._BindDiscribe) {
                ViewBindings.BindProperty(this, this.EnsureScreen.DiscribeProperty, this.DiscribeChanged, this._DiscribeOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook that receives the new description text; override it to update the display.
        /// </summary>
        public virtual void DiscribeChanged(string arg1) {
        }
    }
}
