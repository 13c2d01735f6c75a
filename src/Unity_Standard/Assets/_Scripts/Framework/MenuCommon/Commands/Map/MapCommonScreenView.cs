/*
 * Shows or hides a map screen's UI by mirroring the view model's IsActive value onto
 * ScreenUIContainer.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;

using UnityEngine;

namespace RenleDor.AEX
{
    public class MapCommonScreenView : MapCommonScreenViewBase
    {
        public GameObject ScreenUIContainer;

        public override void IsActiveChanged(bool arg1)
        {
            // ScreenUIContainer must be assigned before the first IsActive change, or the call
            // cannot reach a GameObject.
            ScreenUIContainer.gameObject.SetActive(arg1);
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
