/*
 * Concrete view over FriendRootViewBase; both overrides only call the base, so it behaves like the
 * base class until code is added.
 */
namespace RenleDor.AEX {
    using UniRx;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.Serialization;
    using UnityEngine;

    public class FriendRootView : FriendRootViewBase {

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
    }
}
