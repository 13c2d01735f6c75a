/*
 * Ties the shop sub-screen view to SnailSkinScreenViewModel. ViewModelType reports that type and
 * SnailSkinScreen casts ViewModelObject to it, and the other members defer to the base.
 */
namespace RenleDor.AEX
{
    using System;
    using uFrame.MVVM;

    public class SnailSkinScreenViewBase : ShopSubScreenView
    {
        public SnailSkinScreenViewBase()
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
                return typeof(SnailSkinScreenViewModel);
            }
        }

        public SnailSkinScreenViewModel SnailSkinScreen
        {
            get
            {
                // A direct cast, which throws if another view model type is bound.
                return (SnailSkinScreenViewModel)ViewModelObject;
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
