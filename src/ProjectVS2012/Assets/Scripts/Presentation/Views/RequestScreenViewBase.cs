/*
 * Pairs a menu screen view with RequestScreenViewModel: ViewModelType tells the framework which
 * view model to bind, and RequestScreen gives it typed. The other overrides only call the base.
 */
using System;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine;

namespace RenleDor.AEX
{
    public class RequestScreenViewBase : MenuCommonScreenView
    {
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
                return typeof(RequestScreenViewModel);
            }
        }

        public RequestScreenViewModel RequestScreen
        {
            // Throws InvalidCastException if a view model of another type is bound.
            get { return (RequestScreenViewModel)ViewModelObject; }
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
