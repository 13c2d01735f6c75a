/*
 * View for the game mechanism view model; its two overrides only call the base class, which holds
 * all the binding.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using System.Xml.Serialization;

namespace RenleDor.AEX
{
    public class GameMechanismView : GameMechanismViewBase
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
