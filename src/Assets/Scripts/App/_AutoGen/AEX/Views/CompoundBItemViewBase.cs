/*
 * uFrame view base that ties CompoundItemView to CompoundBItemViewModel. ViewModelType reports
 * that type and CompoundBItem casts ViewModelObject to it. Initialization and binding only defer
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
    
    
    public class CompoundBItemViewBase : CompoundItemView
    {
        
        public CompoundBItemViewBase()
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
                
                return typeof(CompoundBItemViewModel);
            }
        }

        public CompoundBItemViewModel CompoundBItem
        {
            get
            {
                
                // This is a direct cast, so it throws InvalidCastException when a different view
                // model type is bound.
                return (CompoundBItemViewModel)ViewModelObject;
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
