/*
 * Connects the mode-choice window's controls to its view model. PreBind finds the name field and
 * two buttons among the view's direct children and clears the generated bind flags. Bind then
 * wires the field to the Nickname property and the buttons to the EnterName and SignInWithFacebook
 * commands itself. PreBind must run before Bind so the control fields are set.
 */
namespace RenleDor.AEX
{
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using UnityEngine.UI;


    public class ModeChooseWindowView : ModeChooseWindowViewBase
    {
        protected override void InitializeViewModel(ViewModel model)
        {

            // Initialize View Model Properties (Automatically Generated)
            base.InitializeViewModel(model);
        }
        protected override void PreBind()
        {
            base.PreBind();
            // FindChild returns null for a renamed or missing child, so the chained GetComponent
            // call then throws a NullReferenceException.
            _NicknameInput = transform.FindChild("NameField").GetComponent<InputField>();
            _EnterNameButton = transform.FindChild("EnterButton").GetComponent<Button>();
            _SignInWithFacebookButton = transform.FindChild("FacebookButton").GetComponent<Button>();
            _BindEnterName = false;
            _BindNickname = false;
            _BindSignInWithFacebook = false;
        }
        public override void Bind()
		{
            // Binds properties to the View VM Properties (Automatically Generated)
            base.Bind();

			this.BindInputFieldToProperty(_NicknameInput, ModeChooseWindow.NicknameProperty);
			this.BindButtonToCommand<EnterNameCommand>(_EnterNameButton, ModeChooseWindow.EnterName);
			this.BindButtonToCommand<SignInWithFacebookCommand>(_SignInWithFacebookButton, ModeChooseWindow.SignInWithFacebook);
		}
}
}
