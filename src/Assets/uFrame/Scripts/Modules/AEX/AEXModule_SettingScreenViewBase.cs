/*
 * Links the settings screen view with its SettingScreenViewModel in both directions. When the view
 * model is initialized, serialized inspector values for the Facebook link state, PlayFab ID, user
 * name, effect, sound and Google Play link state are copied into it. Bind then subscribes
 * overridable handlers to those properties and to GUIAnimationFlag, plus one handler for
 * executions of LogInOutGooglePlayCmd; each subscription is gated by its own _Bind toggle. The
 * Execute methods run the other way: they build or take a command, set the view model as Sender,
 * optionally set a bool Argument, and push the command into the view model's signal with OnNext.
 */
namespace RenleDor.AEX
{
    using System;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.MVVM.Services;
    using UnityEngine.Serialization;
    using Object = UnityEngine.Object;

    public class SettingScreenViewBase : MenuCommonScreenView
    {
        
        
        /// <summary>
        /// Inspector value copied into SuccessLinkFaceBook by InitializeViewModel. The seed fields
        /// below work the same way and only supply starting values; nothing in this class writes
        /// property changes back into them.
        /// </summary>
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public bool _SuccessLinkFaceBook;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public string _PlayFabID;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public string _UserName;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public bool _Effect;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public bool _Sound;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public bool _LinkedGooglePlay;
        
        /// <summary>
        /// Each _Bind toggle defaults to true and is read only in Bind. Clearing one leaves that
        /// handler unsubscribed, but InitializeViewModel still copies the matching seed value.
        /// </summary>
        [UFToggleGroup("SuccessLinkFaceBook")]
        [HideInInspector]
        public bool _BindSuccessLinkFaceBook = true;
        
        /// <summary>
        /// GUIAnimationFlag has a bind toggle but no serialized seed field, so InitializeViewModel
        /// leaves its value to the view model.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("GUIAnimationFlag")]
        public bool _BindGUIAnimationFlag = true;
        
        [HideInInspector]
        [UFToggleGroup("PlayFabID")]
        public bool _BindPlayFabID = true;
        
        [HideInInspector]
        [UFToggleGroup("UserName")]
        public bool _BindUserName = true;
        
        [HideInInspector]
        [UFToggleGroup("Effect")]
        public bool _BindEffect = true;
        
        [HideInInspector]
        [UFToggleGroup("Sound")]
        public bool _BindSound = true;
        
        [HideInInspector]
        [UFToggleGroup("LinkedGooglePlay")]
        public bool _BindLinkedGooglePlay = true;
        
        /// <summary>
        /// Gates the single BindCommandExecuted subscription in Bind; every other toggle gates a
        /// property binding.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("LogInOutGooglePlayCmd")]
        public bool _BindLogInOutGooglePlayCmd = true;
        
        /// <summary>
        /// Each OnlyWhenChanged flag is passed as the last argument of its matching BindProperty
        /// call in Bind and is not read anywhere else in this class.
        /// </summary>
        [FormerlySerializedAs("_SuccessLinkFaceBookonlyWhenChanged")]
        [UFGroup("SuccessLinkFaceBook")]
        [SerializeField]
        [HideInInspector]
        protected bool _SuccessLinkFaceBookOnlyWhenChanged;
        
        [FormerlySerializedAs("_GUIAnimationFlagonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("GUIAnimationFlag")]
        protected bool _GUIAnimationFlagOnlyWhenChanged;
        
        [FormerlySerializedAs("_PlayFabIDonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("PlayFabID")]
        protected bool _PlayFabIDOnlyWhenChanged;
        
        [FormerlySerializedAs("_UserNameonlyWhenChanged")]
        [UFGroup("UserName")]
        [SerializeField]
        [HideInInspector]
        protected bool _UserNameOnlyWhenChanged;
        
        [FormerlySerializedAs("_EffectonlyWhenChanged")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("Effect")]
        protected bool _EffectOnlyWhenChanged;
        
        [FormerlySerializedAs("_SoundonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("Sound")]
        protected bool _SoundOnlyWhenChanged;
        
        [FormerlySerializedAs("_LinkedGooglePlayonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("LinkedGooglePlay")]
        [SerializeField]
        protected bool _LinkedGooglePlayOnlyWhenChanged;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Reports SettingScreenViewModel, the type that the casts in SettingScreen and
        /// InitializeViewModel assume.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(SettingScreenViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject on every access. InitializeViewModel does not use this property
        /// and casts its model argument directly.
        /// </summary>
        public SettingScreenViewModel SettingScreen
        {
            get
            {
                return ((SettingScreenViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Runs base initialization first, then overwrites six properties with the serialized
        /// fields. For example, with _Sound false in the inspector, the view model starts with
        /// Sound false whatever base initialization set. The cast throws if the model is not a
        /// SettingScreenViewModel.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            SettingScreenViewModel casted = ((SettingScreenViewModel)(model));
            casted.SuccessLinkFaceBook = this._SuccessLinkFaceBook;
            casted.PlayFabID = this._PlayFabID;
            casted.UserName = this._UserName;
            casted.Effect = this._Effect;
            casted.Sound = this._Sound;
            casted.LinkedGooglePlay = this._LinkedGooglePlay;
        }
        
        /// <summary>
        /// Base bindings come first. Seven property bindings and one command binding follow in a
        /// fixed order, each only when its _Bind toggle is true.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if ((this._BindSuccessLinkFaceBook == true))
            {
                ViewBindings.BindProperty(this, this.SettingScreen.SuccessLinkFaceBookProperty, SuccessLinkFaceBookChanged, _SuccessLinkFaceBookOnlyWhenChanged);
            }
            if ((this._BindGUIAnimationFlag == true))
            {
                ViewBindings.BindProperty(this, this.SettingScreen.GUIAnimationFlagProperty, GUIAnimationFlagChanged, _GUIAnimationFlagOnlyWhenChanged);
            }
            if ((this._BindPlayFabID == true))
            {
                ViewBindings.BindProperty(this, this.SettingScreen.PlayFabIDProperty, PlayFabIDChanged, _PlayFabIDOnlyWhenChanged);
            }
            if ((this._BindUserName == true))
            {
                ViewBindings.BindProperty(this, this.SettingScreen.UserNameProperty, UserNameChanged, _UserNameOnlyWhenChanged);
            }
            if ((this._BindEffect == true))
            {
                ViewBindings.BindProperty(this, this.SettingScreen.EffectProperty, EffectChanged, _EffectOnlyWhenChanged);
            }
            if ((this._BindSound == true))
            {
                ViewBindings.BindProperty(this, this.SettingScreen.SoundProperty, SoundChanged, _SoundOnlyWhenChanged);
            }
            if ((this._BindLinkedGooglePlay == true))
            {
                ViewBindings.BindProperty(this, this.SettingScreen.LinkedGooglePlayProperty, LinkedGooglePlayChanged, _LinkedGooglePlayOnlyWhenChanged);
            }
            // Unlike the property bindings, this call takes no only-when-changed flag;
            // LogInOutGooglePlayCmdExecuted is the callback handed to uFrame for this command.
            if ((this._BindLogInOutGooglePlayCmd == true))
            {
                ViewBindings.BindCommandExecuted(this, this.SettingScreen.LogInOutGooglePlayCmd, LogInOutGooglePlayCmdExecuted);
            }
        }
        
        /// <summary>
        /// The change handlers are empty here; override them to update the UI. Their argument types
        /// follow the properties: bool for the Facebook link, effect, sound and Google Play flags,
        /// and string for GUIAnimationFlag, PlayFabID and UserName.
        /// </summary>
        public virtual void SuccessLinkFaceBookChanged(bool arg1)
        {
        }
        
        public virtual void GUIAnimationFlagChanged(string arg1)
        {
        }
        
        public virtual void PlayFabIDChanged(string arg1)
        {
        }
        
        public virtual void UserNameChanged(string arg1)
        {
        }
        
        public virtual void EffectChanged(bool arg1)
        {
        }
        
        public virtual void SoundChanged(bool arg1)
        {
        }
        
        public virtual void LinkedGooglePlayChanged(bool arg1)
        {
        }
        
        /// <summary>
        /// Empty hook reached through the BindCommandExecuted subscription; it receives the
        /// executed command.
        /// </summary>
        public virtual void LogInOutGooglePlayCmdExecuted(LogInOutGooglePlayCmdCommand command)
        {
        }
        
        /// <summary>
        /// Six commands have a parameterless overload: LinkFaceBook, InitSettingScreenCmd,
        /// BackToMain, StartTutorialCmd, LinkOutFaceBookCmd and LogInOutGooglePlayCmd. Each call
        /// creates a new command, so calls share no command state. The switch commands have no such
        /// overload and take a bool instead.
        /// </summary>
        public virtual void ExecuteLinkFaceBook()
        {
            LinkFaceBookCommand command = new LinkFaceBookCommand();
            command.Sender = SettingScreen;
            SettingScreen.LinkFaceBook.OnNext(command);
        }
        
        public virtual void ExecuteInitSettingScreenCmd()
        {
            InitSettingScreenCmdCommand command = new InitSettingScreenCmdCommand();
            command.Sender = SettingScreen;
            SettingScreen.InitSettingScreenCmd.OnNext(command);
        }
        
        public virtual void ExecuteBackToMain()
        {
            BackToMainCommand command = new BackToMainCommand();
            command.Sender = SettingScreen;
            SettingScreen.BackToMain.OnNext(command);
        }
        
        public virtual void ExecuteStartTutorialCmd()
        {
            StartTutorialCmdCommand command = new StartTutorialCmdCommand();
            command.Sender = SettingScreen;
            SettingScreen.StartTutorialCmd.OnNext(command);
        }
        
        public virtual void ExecuteLinkOutFaceBookCmd()
        {
            LinkOutFaceBookCmdCommand command = new LinkOutFaceBookCmdCommand();
            command.Sender = SettingScreen;
            SettingScreen.LinkOutFaceBookCmd.OnNext(command);
        }
        
        public virtual void ExecuteLogInOutGooglePlayCmd()
        {
            LogInOutGooglePlayCmdCommand command = new LogInOutGooglePlayCmdCommand();
            command.Sender = SettingScreen;
            SettingScreen.LogInOutGooglePlayCmd.OnNext(command);
        }
        
        /// <summary>
        /// Command overloads keep the caller's instance, including any Argument it already carries,
        /// and overwrite only Sender before publishing.
        /// </summary>
        public virtual void ExecuteLinkFaceBook(LinkFaceBookCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.LinkFaceBook.OnNext(command);
        }
        
        /// <summary>
        /// For example, a SoundSwitchCmdCommand built with Argument true is published with Argument
        /// still true and Sender replaced by the current view model.
        /// </summary>
        public virtual void ExecuteSoundSwitchCmd(SoundSwitchCmdCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.SoundSwitchCmd.OnNext(command);
        }
        
        public virtual void ExecuteEffectSwitchCmd(EffectSwitchCmdCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.EffectSwitchCmd.OnNext(command);
        }
        
        public virtual void ExecuteFriendReceiveSwitchCmd(FriendReceiveSwitchCmdCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.FriendReceiveSwitchCmd.OnNext(command);
        }
        
        public virtual void ExecutePowerReceiveSwitchCmd(PowerReceiveSwitchCmdCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.PowerReceiveSwitchCmd.OnNext(command);
        }
        
        public virtual void ExecuteAllSoundSwitchCmd(AllSoundSwitchCmdCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.AllSoundSwitchCmd.OnNext(command);
        }
        
        public virtual void ExecuteAllMessageSwitchCmd(AllMessageSwitchCmdCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.AllMessageSwitchCmd.OnNext(command);
        }
        
        public virtual void ExecuteInitSettingScreenCmd(InitSettingScreenCmdCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.InitSettingScreenCmd.OnNext(command);
        }
        
        public virtual void ExecuteBackToMain(BackToMainCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.BackToMain.OnNext(command);
        }
        
        /// <summary>
        /// DiamondSwitchCmd is published on its own signal, separate from the sound, effect,
        /// friend, power and message switch signals.
        /// </summary>
        public virtual void ExecuteDiamondSwitchCmd(DiamondSwitchCmdCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.DiamondSwitchCmd.OnNext(command);
        }
        
        public virtual void ExecuteStartTutorialCmd(StartTutorialCmdCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.StartTutorialCmd.OnNext(command);
        }
        
        public virtual void ExecuteLinkOutFaceBookCmd(LinkOutFaceBookCmdCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.LinkOutFaceBookCmd.OnNext(command);
        }
        
        public virtual void ExecuteLogInOutGooglePlayCmd(LogInOutGooglePlayCmdCommand command)
        {
            command.Sender = SettingScreen;
            SettingScreen.LogInOutGooglePlayCmd.OnNext(command);
        }
        
        /// <summary>
        /// Bool overloads wrap the flag as Argument in a new command. ExecuteSoundSwitchCmd(false)
        /// publishes a SoundSwitchCmdCommand with Argument false and Sender set to SettingScreen.
        /// Only the request is published; nothing in this class sets the Sound property directly.
        /// </summary>
        public virtual void ExecuteSoundSwitchCmd(bool arg)
        {
            SoundSwitchCmdCommand command = new SoundSwitchCmdCommand();
            command.Sender = SettingScreen;
            command.Argument = arg;
            SettingScreen.SoundSwitchCmd.OnNext(command);
        }
        
        public virtual void ExecuteEffectSwitchCmd(bool arg)
        {
            EffectSwitchCmdCommand command = new EffectSwitchCmdCommand();
            command.Sender = SettingScreen;
            command.Argument = arg;
            SettingScreen.EffectSwitchCmd.OnNext(command);
        }
        
        public virtual void ExecuteFriendReceiveSwitchCmd(bool arg)
        {
            FriendReceiveSwitchCmdCommand command = new FriendReceiveSwitchCmdCommand();
            command.Sender = SettingScreen;
            command.Argument = arg;
            SettingScreen.FriendReceiveSwitchCmd.OnNext(command);
        }
        
        public virtual void ExecutePowerReceiveSwitchCmd(bool arg)
        {
            PowerReceiveSwitchCmdCommand command = new PowerReceiveSwitchCmdCommand();
            command.Sender = SettingScreen;
            command.Argument = arg;
            SettingScreen.PowerReceiveSwitchCmd.OnNext(command);
        }
        
        /// <summary>
        /// AllSoundSwitchCmd and SoundSwitchCmd are separate signals, and calling one does not
        /// publish the other.
        /// </summary>
        public virtual void ExecuteAllSoundSwitchCmd(bool arg)
        {
            AllSoundSwitchCmdCommand command = new AllSoundSwitchCmdCommand();
            command.Sender = SettingScreen;
            command.Argument = arg;
            SettingScreen.AllSoundSwitchCmd.OnNext(command);
        }
        
        public virtual void ExecuteAllMessageSwitchCmd(bool arg)
        {
            AllMessageSwitchCmdCommand command = new AllMessageSwitchCmdCommand();
            command.Sender = SettingScreen;
            command.Argument = arg;
            SettingScreen.AllMessageSwitchCmd.OnNext(command);
        }
        
        /// <summary>
        /// Like every Execute method, this dereferences SettingScreen, so it throws when no
        /// SettingScreenViewModel is bound.
        /// </summary>
        public virtual void ExecuteDiamondSwitchCmd(bool arg)
        {
            DiamondSwitchCmdCommand command = new DiamondSwitchCmdCommand();
            command.Sender = SettingScreen;
            command.Argument = arg;
            SettingScreen.DiamondSwitchCmd.OnNext(command);
        }
    }
}
