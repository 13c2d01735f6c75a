/*
 * View whose initialization and Bind overrides only call the base class, so all conveyor belt
 * binding lives there.
 */
using UnityEngine;
using uFrame.MVVM;
using System.Xml.Serialization;

namespace RenleDor.AEX
{
    public class ConvyingBeltGizmoView : ConvyingBeltGizmoViewBase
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
