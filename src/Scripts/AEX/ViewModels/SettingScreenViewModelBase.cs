/*
 * Holds the settings screen's bindable state: six observable properties and thirteen command
 * signals. The properties are four bools (a Facebook-link flag and toggles for effect, sound and
 * the Google Play link) and two strings (an account ID and a user name). Seven of the signals
 * carry a bool switch value and six take nothing. Bind creates every signal and property, so it
 * has to run before any Execute method, value wrapper, Read, Write or FillProperties call, because
 * each of these dereferences those members. Execute methods only publish a new command object, and
 * serialization covers the four bools but not the strings.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UniRx;


namespace RenleDor.AEX {
    public class SettingScreenViewModelBase : MenuCommonScreenViewModel {
        /// <summary>
        /// Backing fields for the observable properties; each is null until Bind assigns it, and
        /// the plain value wrappers further down read and write through them.
        /// </summary>
        private P<bool> _SuccessLinkFaceBookProperty;
        private P<string> _PlayFabIDProperty;
        private P<string> _UserNameProperty;
        private P<bool> _EffectProperty;
        private P<bool> _SoundProperty;
        private P<bool> _LinkedGooglePlayProperty;
        /// <summary>
        /// Backing fields for the command signals, also created in Bind; each generic argument is
        /// the command type that signal publishes.
        /// </summary>
        private Signal<LinkFaceBookCommand> _LinkFaceBook;
        private Signal<SoundSwitchCmdCommand> _SoundSwitchCmd;
        private Signal<EffectSwitchCmdCommand> _EffectSwitchCmd;
        private Signal<FriendReceiveSwitchCmdCommand> _FriendReceiveSwitchCmd;
        private Signal<PowerReceiveSwitchCmdCommand> _PowerReceiveSwitchCmd;
        private Signal<AllSoundSwitchCmdCommand> _AllSoundSwitchCmd;
        private Signal<AllMessageSwitchCmdCommand> _AllMessageSwitchCmd;
        private Signal<InitSettingScreenCmdCommand> _InitSettingScreenCmd;
        private Signal<BackToMainCommand> _BackToMain;
        private Signal<DiamondSwitchCmdCommand> _DiamondSwitchCmd;
        private Signal<StartTutorialCmdCommand> _StartTutorialCmd;
        private Signal<LinkOutFaceBookCmdCommand> _LinkOutFaceBookCmd;
        private Signal<LogInOutGooglePlayCmdCommand> _LogInOutGooglePlayCmd;
        
        public SettingScreenViewModelBase(IEventAggregator aggregator) : base(aggregator) {
        }
        
        /// <summary>
        /// Exposes the observable object itself so it can be subscribed to. FillProperties
        /// registers the backing field, so an object assigned here after FillProperties has run is
        /// not the registered one.
        /// </summary>
        public virtual P<bool> SuccessLinkFaceBookProperty {
            get {
                return _SuccessLinkFaceBookProperty;
            }
            set {
                _SuccessLinkFaceBookProperty = value;
            }
        }
        
        /// <summary>
        /// Unlike the bool properties, this string is neither written by Write nor read back by
        /// Read.
        /// </summary>
        public virtual P<string> PlayFabIDProperty {
            get {
                return _PlayFabIDProperty;
            }
            set {
                _PlayFabIDProperty = value;
            }
        }
        
        /// <summary>
        /// Also left out of serialization, like PlayFabID.
        /// </summary>
        public virtual P<string> UserNameProperty {
            get {
                return _UserNameProperty;
            }
            set {
                _UserNameProperty = value;
            }
        }
        
        public virtual P<bool> EffectProperty {
            get {
                return _EffectProperty;
            }
            set {
                _EffectProperty = value;
            }
        }
        
        public virtual P<bool> SoundProperty {
            get {
                return _SoundProperty;
            }
            set {
                _SoundProperty = value;
            }
        }
        
        public virtual P<bool> LinkedGooglePlayProperty {
            get {
                return _LinkedGooglePlayProperty;
            }
            set {
                _LinkedGooglePlayProperty = value;
            }
        }
        
        /// <summary>
        /// A shortcut over SuccessLinkFaceBookProperty.Value; reading or writing it before Bind
        /// throws because the property object is still null.
        /// </summary>
        public virtual bool SuccessLinkFaceBook {
            get {
                return SuccessLinkFaceBookProperty.Value;
            }
            set {
                SuccessLinkFaceBookProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Forwards to the property's Value without checking or trimming the string.
        /// </summary>
        public virtual string PlayFabID {
            get {
                return PlayFabIDProperty.Value;
            }
            set {
                PlayFabIDProperty.Value = value;
            }
        }
        
        public virtual string UserName {
            get {
                return UserNameProperty.Value;
            }
            set {
                UserNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Independent of EffectIsOn in SettingScreenViewModel, which stores to PlayerPrefs; no
        /// code in this class or that subclass copies one into the other.
        /// </summary>
        public virtual bool Effect {
            get {
                return EffectProperty.Value;
            }
            set {
                EffectProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Likewise independent of SoundIsOn in the subclass.
        /// </summary>
        public virtual bool Sound {
            get {
                return SoundProperty.Value;
            }
            set {
                SoundProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Nothing in this class changes this value when LogInOutGooglePlayCmd is executed.
        /// </summary>
        public virtual bool LinkedGooglePlay {
            get {
                return LinkedGooglePlayProperty.Value;
            }
            set {
                LinkedGooglePlayProperty.Value = value;
            }
        }

        /// <summary>
        /// Published by ExecuteLinkFaceBook with an argument-free command.
        /// </summary>
        public virtual Signal<LinkFaceBookCommand> LinkFaceBook {
            get {
                return _LinkFaceBook;
            }
            set {
                _LinkFaceBook = value;
            }
        }
        
        /// <summary>
        /// Carries the bool passed to ExecuteSoundSwitchCmd; publishing it does not set the Sound
        /// property.
        /// </summary>
        public virtual Signal<SoundSwitchCmdCommand> SoundSwitchCmd {
            get {
                return _SoundSwitchCmd;
            }
            set {
                _SoundSwitchCmd = value;
            }
        }
        
        public virtual Signal<EffectSwitchCmdCommand> EffectSwitchCmd {
            get {
                return _EffectSwitchCmd;
            }
            set {
                _EffectSwitchCmd = value;
            }
        }
        
        /// <summary>
        /// No property in this class stores the on/off state of this switch or of
        /// PowerReceiveSwitchCmd.
        /// </summary>
        public virtual Signal<FriendReceiveSwitchCmdCommand> FriendReceiveSwitchCmd {
            get {
                return _FriendReceiveSwitchCmd;
            }
            set {
                _FriendReceiveSwitchCmd = value;
            }
        }
        
        public virtual Signal<PowerReceiveSwitchCmdCommand> PowerReceiveSwitchCmd {
            get {
                return _PowerReceiveSwitchCmd;
            }
            set {
                _PowerReceiveSwitchCmd = value;
            }
        }
        
        /// <summary>
        /// A switch separate from SoundSwitchCmd; it also carries only a bool.
        /// </summary>
        public virtual Signal<AllSoundSwitchCmdCommand> AllSoundSwitchCmd {
            get {
                return _AllSoundSwitchCmd;
            }
            set {
                _AllSoundSwitchCmd = value;
            }
        }
        
        /// <summary>
        /// Like the friend and power switches, it has no matching property here.
        /// </summary>
        public virtual Signal<AllMessageSwitchCmdCommand> AllMessageSwitchCmd {
            get {
                return _AllMessageSwitchCmd;
            }
            set {
                _AllMessageSwitchCmd = value;
            }
        }
        
        /// <summary>
        /// Argument-free; it is registered as taking typeof(void) in FillCommands.
        /// </summary>
        public virtual Signal<InitSettingScreenCmdCommand> InitSettingScreenCmd {
            get {
                return _InitSettingScreenCmd;
            }
            set {
                _InitSettingScreenCmd = value;
            }
        }
        
        public virtual Signal<BackToMainCommand> BackToMain {
            get {
                return _BackToMain;
            }
            set {
                _BackToMain = value;
            }
        }
        
        /// <summary>
        /// Another bool switch with no matching stored property in this class.
        /// </summary>
        public virtual Signal<DiamondSwitchCmdCommand> DiamondSwitchCmd {
            get {
                return _DiamondSwitchCmd;
            }
            set {
                _DiamondSwitchCmd = value;
            }
        }
        
        public virtual Signal<StartTutorialCmdCommand> StartTutorialCmd {
            get {
                return _StartTutorialCmd;
            }
            set {
                _StartTutorialCmd = value;
            }
        }
        
        /// <summary>
        /// Separate from LinkFaceBook; neither signal changes SuccessLinkFaceBook in this class.
        /// </summary>
        public virtual Signal<LinkOutFaceBookCmdCommand> LinkOutFaceBookCmd {
            get {
                return _LinkOutFaceBookCmd;
            }
            set {
                _LinkOutFaceBookCmd = value;
            }
        }
        
        /// <summary>
        /// One signal serves both logging in and logging out, and its command carries no argument,
        /// so the direction is not part of what it publishes.
        /// </summary>
        public virtual Signal<LogInOutGooglePlayCmdCommand> LogInOutGooglePlayCmd {
            get {
                return _LogInOutGooglePlayCmd;
            }
            set {
                _LogInOutGooglePlayCmd = value;
            }
        }

        /// <summary>
        /// base.Bind runs first so inherited members exist. The names given to each P repeat the
        /// member names that Read and Write use as keys.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Signals are assigned through the virtual setters, but the properties further down go
            // straight to their fields, so an override of a property setter is not invoked during
            // Bind.
            LinkFaceBook = new Signal<LinkFaceBookCommand>(this);
            SoundSwitchCmd = new Signal<SoundSwitchCmdCommand>(this);
            EffectSwitchCmd = new Signal<EffectSwitchCmdCommand>(this);
            FriendReceiveSwitchCmd = new Signal<FriendReceiveSwitchCmdCommand>(this);
            PowerReceiveSwitchCmd = new Signal<PowerReceiveSwitchCmdCommand>(this);
            AllSoundSwitchCmd = new Signal<AllSoundSwitchCmdCommand>(this);
            AllMessageSwitchCmd = new Signal<AllMessageSwitchCmdCommand>(this);
            InitSettingScreenCmd = new Signal<InitSettingScreenCmdCommand>(this);
            BackToMain = new Signal<BackToMainCommand>(this);
            DiamondSwitchCmd = new Signal<DiamondSwitchCmdCommand>(this);
            StartTutorialCmd = new Signal<StartTutorialCmdCommand>(this);
            LinkOutFaceBookCmd = new Signal<LinkOutFaceBookCmdCommand>(this);
            LogInOutGooglePlayCmd = new Signal<LogInOutGooglePlayCmdCommand>(this);
            // Each property is created with this view model as owner and its name, replacing any
            // earlier object held in the field.
            _SuccessLinkFaceBookProperty = new P<bool>(this, "SuccessLinkFaceBook");
            _PlayFabIDProperty = new P<string>(this, "PlayFabID");
            _UserNameProperty = new P<string>(this, "UserName");
            _EffectProperty = new P<bool>(this, "Effect");
            _SoundProperty = new P<bool>(this, "Sound");
            _LinkedGooglePlayProperty = new P<bool>(this, "LinkedGooglePlay");
        }
        
        /// <summary>
        /// Each call publishes a new command instance.
        /// </summary>
        public virtual void ExecuteLinkFaceBook() {
            LinkFaceBook.OnNext(new LinkFaceBookCommand());
        }
        
        /// <summary>
        /// Wraps the switch value in Argument; for example ExecuteSoundSwitchCmd(false) publishes a
        /// SoundSwitchCmdCommand whose Argument is false and leaves Sound untouched.
        /// </summary>
        public virtual void ExecuteSoundSwitchCmd(bool argument) {
            SoundSwitchCmd.OnNext(new SoundSwitchCmdCommand {
                        Argument = argument});
        }
        
        public virtual void ExecuteEffectSwitchCmd(bool argument) {
            EffectSwitchCmd.OnNext(new EffectSwitchCmdCommand {
                        Argument = argument});
        }
        
        public virtual void ExecuteFriendReceiveSwitchCmd(bool argument) {
            FriendReceiveSwitchCmd.OnNext(new FriendReceiveSwitchCmdCommand {
                        Argument = argument});
        }
        
        public virtual void ExecutePowerReceiveSwitchCmd(bool argument) {
            PowerReceiveSwitchCmd.OnNext(new PowerReceiveSwitchCmdCommand {
                        Argument = argument});
        }
        
        public virtual void ExecuteAllSoundSwitchCmd(bool argument) {
            AllSoundSwitchCmd.OnNext(new AllSoundSwitchCmdCommand {
                        Argument = argument});
        }
        
        public virtual void ExecuteAllMessageSwitchCmd(bool argument) {
            AllMessageSwitchCmd.OnNext(new AllMessageSwitchCmdCommand {
                        Argument = argument});
        }
        
        /// <summary>
        /// Like every Execute method here, it publishes a command and changes no state in this
        /// class.
        /// </summary>
        public virtual void ExecuteInitSettingScreenCmd() {
            InitSettingScreenCmd.OnNext(new InitSettingScreenCmdCommand());
        }
        
        public virtual void ExecuteBackToMain() {
            BackToMain.OnNext(new BackToMainCommand());
        }
        
        /// <summary>
        /// Same bool-wrapping pattern as the sound and effect switches.
        /// </summary>
        public virtual void ExecuteDiamondSwitchCmd(bool argument) {
            DiamondSwitchCmd.OnNext(new DiamondSwitchCmdCommand {
                        Argument = argument});
        }
        
        public virtual void ExecuteStartTutorialCmd() {
            StartTutorialCmd.OnNext(new StartTutorialCmdCommand());
        }
        
        /// <summary>
        /// Publishes an argument-free command; SuccessLinkFaceBook is left as it is.
        /// </summary>
        public virtual void ExecuteLinkOutFaceBookCmd() {
            LinkOutFaceBookCmd.OnNext(new LinkOutFaceBookCmdCommand());
        }
        
        /// <summary>
        /// Publishes an argument-free command; LinkedGooglePlay is left as it is.
        /// </summary>
        public virtual void ExecuteLogInOutGooglePlayCmd() {
            LogInOutGooglePlayCmd.OnNext(new LogInOutGooglePlayCmdCommand());
        }
        
        /// <summary>
        /// Reads the four bools after the base state. PlayFabID and UserName are not read, so they
        /// keep whatever values they had before.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Keys match those in Write exactly; renaming one side alone would make Read look up a
            // key that Write never stored.
            SuccessLinkFaceBook = stream.DeserializeBool("SuccessLinkFaceBook");
            Effect = stream.DeserializeBool("Effect");
            Sound = stream.DeserializeBool("Sound");
            LinkedGooglePlay = stream.DeserializeBool("LinkedGooglePlay");
        }
        
        /// <summary>
        /// Writes the base state first, then the same four bools in the same order as Read.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("SuccessLinkFaceBook", SuccessLinkFaceBook);
            stream.SerializeBool("Effect", Effect);
            stream.SerializeBool("Sound", Sound);
            stream.SerializeBool("LinkedGooglePlay", LinkedGooglePlay);
        }
        
        /// <summary>
        /// Registers all thirteen signals by name, with typeof(bool) for the seven switch commands
        /// and typeof(void) for the six argument-free ones, matching the Execute method signatures.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("LinkFaceBook", LinkFaceBook){
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SoundSwitchCmd", SoundSwitchCmd){
                        ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("EffectSwitchCmd", EffectSwitchCmd){
                        ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("FriendReceiveSwitchCmd", FriendReceiveSwitchCmd){
                        ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("PowerReceiveSwitchCmd", PowerReceiveSwitchCmd){
                        ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("AllSoundSwitchCmd", AllSoundSwitchCmd){
                        ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("AllMessageSwitchCmd", AllMessageSwitchCmd){
                        ParameterType = typeof(bool)});
            // The init, back, tutorial, Facebook link-out and Google Play commands all register
            // typeof(void) because their Execute methods take no argument.
            list.Add(new ViewModelCommandInfo("InitSettingScreenCmd", InitSettingScreenCmd){
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("BackToMain", BackToMain){
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("DiamondSwitchCmd", DiamondSwitchCmd){
                        ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("StartTutorialCmd", StartTutorialCmd){
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("LinkOutFaceBookCmd", LinkOutFaceBookCmd){
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("LogInOutGooglePlayCmd", LogInOutGooglePlayCmd){
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers the six backing fields as they stand; any that Bind has not created yet is
        /// recorded as null.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All six entries use four false flags, unlike the collection entry in
            // CenterScreenViewModelBase, which sets its first two flags to true.
            list.Add(new ViewModelPropertyInfo(_SuccessLinkFaceBookProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlayFabIDProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_UserNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_EffectProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SoundProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LinkedGooglePlayProperty, false, false, false, false));
        }
    }
}
