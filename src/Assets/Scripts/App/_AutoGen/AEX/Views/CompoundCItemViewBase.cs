/*
 * uFrame view base that ties CompoundItemView to CompoundCItemViewModel. ViewModelType reports
 * that type and CompoundCItem casts ViewModelObject to it. Initialization and binding only defer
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
    
    
    public class CompoundCItemViewBase : CompoundItemView
    {
        
        public CompoundCItemViewBase()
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
                
                return typeof(CompoundCItemViewModel);
            }
        }

        public CompoundCItemViewModel CompoundCItem
        {
            get
            {
                
                // This is a direct cast, so it throws InvalidCastException when a different view
                // model type is bound.
                return (CompoundCItemViewModel)ViewModelObject;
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
