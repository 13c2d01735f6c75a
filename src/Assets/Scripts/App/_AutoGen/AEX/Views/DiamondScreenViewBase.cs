/*
 * uFrame view base that ties ShopSubScreenView to DiamondScreenViewModel. ViewModelType reports
 * that type and DiamondScreen casts ViewModelObject to it. Initialization and binding only defer
 * to the base.
 */
namespace RenleDor.AEX
{
    using System;
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UnityEngine.Serialization;
    
    
    public class DiamondScreenViewBase : ShopSubScreenView
    {
        
        public DiamondScreenViewBase()
        {
        }

        public override string DefaultIdentifier
        {
            get
            {
                
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                
                return typeof(DiamondScreenViewModel);
            }
        }

        public DiamondScreenViewModel DiamondScreen
        {
            get
            {
                
                // This is a direct cast, so it throws InvalidCastException when a different view
                // model type is bound.
                return (DiamondScreenViewModel)ViewModelObject;
            }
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
