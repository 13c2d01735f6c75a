/*
 * View model for the mode choose window, with one observable string, Nickname, and two
 * parameterless command signals, EnterName and SignInWithFacebook. Bind creates all three objects,
 * so the Nickname wrapper and the Execute methods need Bind to have run first. Only Nickname is
 * serialized. FillCommands and FillProperties report the signals and the property to the framework
 * by name.
 */
namespace RenleDor.AEX
{
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM;

    public class ModeChooseWindowViewModel : ViewModel
    {
        private P<string> _NicknameProperty;

        private Signal<EnterNameCommand> _EnterName;

        private Signal<SignInWithFacebookCommand> _SignInWithFacebook;

        public ModeChooseWindowViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual P<string> NicknameProperty
        {
            get { return _NicknameProperty; }
            set { _NicknameProperty = value; }
        }

        public virtual string Nickname
        {
            get { return NicknameProperty.Value; }
            set { NicknameProperty.Value = value; }
        }

        public virtual Signal<EnterNameCommand> EnterName
        {
            get { return _EnterName; }
            set { _EnterName = value; }
        }

        public virtual Signal<SignInWithFacebookCommand> SignInWithFacebook
        {
            get { return _SignInWithFacebook; }
            set { _SignInWithFacebook = value; }
        }

        public override void Bind()
        {
            base.Bind();
            this.EnterName = new Signal<EnterNameCommand>(this);
            this.SignInWithFacebook = new Signal<SignInWithFacebookCommand>(this);
            // The name passed to P matches both the public property name and the serializer key
            // used in Read and Write.
            this._NicknameProperty = new P<string>(this, "Nickname");
        }

        /// <summary>
        /// Raises a new EnterNameCommand; once the controller base has set this signal's Action,
        /// its EnterNameHandler forwards the view model to EnterName.
        /// </summary>
        public virtual void ExecuteEnterName()
        {
            EnterName.OnNext(new EnterNameCommand());
        }

        public virtual void ExecuteSignInWithFacebook()
        {
            SignInWithFacebook.OnNext(new SignInWithFacebookCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // This key must stay identical to the one Write uses, or the stored nickname is not
            // found on read.
            this.Nickname = stream.DeserializeString("Nickname");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Nickname", Nickname);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("EnterName", this.EnterName) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("SignInWithFacebook", this.SignInWithFacebook) {
                    ParameterType = typeof(void)
                });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._NicknameProperty, false, false, false, false));
        }
    }
}
