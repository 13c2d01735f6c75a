/*
 * View whose two overrides only call the base, adding no behaviour of their own.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace RenleDor.AEX
{
    public class GizmoBeltView : GizmoBeltViewBase
    {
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
