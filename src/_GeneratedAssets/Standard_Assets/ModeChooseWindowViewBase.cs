/*
 * Unity view for the mode choose window. There are three serialized UI references, and each is
 * paired with a flag that defaults to true. In Bind the flags decide which bindings are made: the
 * nickname input field to NicknameProperty, and two buttons to the EnterName and
 * SignInWithFacebook commands. ModeChooseWindow casts ViewModelObject to the view model type that
 * ViewModelType names.
 */
namespace RenleDor.AEX
{
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Base class for ModeChooseWindowView    /// </summary>
    public class ModeChooseWindowViewBase : ViewBase
    {

        /// <summary>
        /// Each _Bind flag gates one binding in Bind; setting it to false leaves the paired control
        /// unbound.
        /// </summary>
        [UnityEngine.HideInInspector]
        [UFToggleGroup("Nickname")]
        public bool _BindNickname = true;

        [UnityEngine.HideInInspector]
        [UFGroup("Nickname")]
        [SerializeField]
        protected InputField _NicknameInput;

        [UnityEngine.HideInInspector]
        [UFToggleGroup("EnterName")]
        public bool _BindEnterName = true;

        [UnityEngine.HideInInspector]
        [UFGroup("EnterName")]
        [SerializeField]
        protected Button _EnterNameButton;

        [UnityEngine.HideInInspector]
        [UFToggleGroup("SignInWithFacebook")]
        public bool _BindSignInWithFacebook = true;

        [UnityEngine.HideInInspector]
        [UFGroup("SignInWithFacebook")]
        [SerializeField]
        protected Button _SignInWithFacebookButton;

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType
        {
            get { return typeof(ModeChooseWindowViewModel); }
        }

        public ModeChooseWindowViewModel ModeChooseWindow
        {
            get { return (ModeChooseWindowViewModel)ViewModelObject; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
            // Only the flag is checked here, so the paired field must be assigned whenever its
            // flag stays true.
            if ((this._BindNickname == true))
            {
                this.BindInputFieldToProperty(this._NicknameInput, this.ModeChooseWindow.NicknameProperty);
            }
            if ((this._BindEnterName == true))
            {
                this.BindButtonToCommand<EnterNameCommand>(this._EnterNameButton, this.ModeChooseWindow.EnterName);
            }
            if ((this._BindSignInWithFacebook == true))
            {
                this.BindButtonToCommand<SignInWithFacebookCommand>(this._SignInWithFacebookButton, this.ModeChooseWindow.SignInWithFacebook);
            }
        }
    }
}
