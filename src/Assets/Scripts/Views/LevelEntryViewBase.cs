/*
 * Gives a level-entry view its base behaviour, working in both directions with a
 * LevelEntryViewModel. When the view model is initialized, values serialized on this component are
 * copied into it. Bind then subscribes empty virtual handlers to the view model's properties and
 * commands, and each subscription can be switched off by its own toggle. The Execute methods go
 * the other way: each builds or receives a command, stamps the view model as Sender, and pushes
 * the command into the matching signal. Every member reaches the view model through the LevelEntry
 * cast, so a LevelEntryViewModel must already be attached.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using uFrame.Attributes;


namespace RenleDor.AEX {
    public class LevelEntryViewBase : ViewBase {
        
        /// <summary>
        /// The "View Model Properties" fields are hidden in the inspector but still serialized. In
        /// this class they are read only by InitializeViewModel, which copies each one into the
        /// view model as its starting value.
        /// </summary>
        [UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public StageInfo _StageInfo;
        
        [HideInInspector()]
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        public int _StarCount;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _IsCanPlay;
        
        [HideInInspector()]
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        public int _LevelStatus;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public int _LevelID;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public bool _CanReceiveClick;
        
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public LevelEntryBoxState _BoxState;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public bool _IsBoxLevel;
        
        /// <summary>
        /// Each OnlyWhenChanged flag is passed as the last argument of its matching BindProperty
        /// call in Bind. FormerlySerializedAs keeps values that were saved under the earlier field
        /// names with a lower-case "onlyWhenChanged".
        /// </summary>
        [FormerlySerializedAs("_IsCanPlayonlyWhenChanged")]
        [HideInInspector()]
        [UnityEngine.SerializeField()]
        [UFGroup("IsCanPlay")]
        protected bool _IsCanPlayOnlyWhenChanged;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("LevelStatus")]
        [FormerlySerializedAs("_LevelStatusonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        protected bool _LevelStatusOnlyWhenChanged;
        
        [UnityEngine.SerializeField()]
        [HideInInspector()]
        [UFGroup("StarCount")]
        [FormerlySerializedAs("_StarCountonlyWhenChanged")]
        protected bool _StarCountOnlyWhenChanged;
        
        [UnityEngine.SerializeField()]
        [HideInInspector()]
        [UFGroup("LevelID")]
        [FormerlySerializedAs("_LevelIDonlyWhenChanged")]
        protected bool _LevelIDOnlyWhenChanged;
        
        [HideInInspector()]
        [FormerlySerializedAs("_CanReceiveClickonlyWhenChanged")]
        [UFGroup("CanReceiveClick")]
        [UnityEngine.SerializeField()]
        protected bool _CanReceiveClickOnlyWhenChanged;
        
        [UFGroup("BoxState")]
        [UnityEngine.SerializeField()]
        [FormerlySerializedAs("_BoxStateonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        protected bool _BoxStateOnlyWhenChanged;
        
        [HideInInspector()]
        [UFGroup("IsBoxLevel")]
        [FormerlySerializedAs("_IsBoxLevelonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        protected bool _IsBoxLevelOnlyWhenChanged;
        
        /// <summary>
        /// Bind checks each _Bind flag before creating its subscription. All default to true.
        /// Clearing one means Bind never hooks up the matching handler, so that override will not
        /// be called through this binding.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("IniitLevelEntry")]
        public bool _BindIniitLevelEntry = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("IsCanPlay")]
        public bool _BindIsCanPlay = true;
        
        [UFToggleGroup("LevelStatus")]
        [UnityEngine.HideInInspector()]
        public bool _BindLevelStatus = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("StarCount")]
        public bool _BindStarCount = true;
        
        [UFToggleGroup("LevelID")]
        [UnityEngine.HideInInspector()]
        public bool _BindLevelID = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("PlayEffect")]
        public bool _BindPlayEffect = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("CanReceiveClick")]
        public bool _BindCanReceiveClick = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("BoxState")]
        public bool _BindBoxState = true;
        
        [UFToggleGroup("IsBoxLevel")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsBoxLevel = true;
        
        /// <summary>
        /// Returns the base identifier unchanged; subclasses can override it to give this view a
        /// different identifier.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Reports LevelEntryViewModel as the view model type this view works with.
        /// </summary>
        public override Type ViewModelType {
            get {
                return typeof(LevelEntryViewModel);
            }
        }
        
        /// <summary>
        /// This is a direct cast. If ViewModelObject is a different type it throws
        /// InvalidCastException. If ViewModelObject is null, the cast gives null and the first
        /// member access on it throws NullReferenceException.
        /// </summary>
        public LevelEntryViewModel LevelEntry {
            get {
                return (LevelEntryViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// The base initialization runs before the copy. The cast throws if the model is not a
        /// LevelEntryViewModel. The eight assignments copy the serialized fields one-for-one onto
        /// the view model properties.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            LevelEntryViewModel viewModel = ((LevelEntryViewModel)(model));
            viewModel.StageInfo = _StageInfo;
            viewModel.StarCount = _StarCount;
            viewModel.IsCanPlay = _IsCanPlay;
            viewModel.LevelStatus = _LevelStatus;
            viewModel.LevelID = _LevelID;
            viewModel.CanReceiveClick = _CanReceiveClick;
            viewModel.BoxState = _BoxState;
            viewModel.IsBoxLevel = _IsBoxLevel;
        }

        /// <summary>
        /// Only IniitLevelEntry and PlayEffect get command-executed handlers here. UpdateLevelEntry
        /// and SelectLevel can be sent through the Execute methods below, but this class does not
        /// observe them.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindIniitLevelEntry) {
                ViewBindings.BindCommandExecuted<IniitLevelEntryCommand>(this, LevelEntry.IniitLevelEntry, IniitLevelEntryExecuted);
            }
            if (_BindIsCanPlay) {
                // IsCanPlayChanged receives each new bool from IsCanPlayProperty. The flag decides
                // whether delivery is limited to real changes.
                ViewBindings.BindProperty<bool>(this, LevelEntry.IsCanPlayProperty, IsCanPlayChanged, _IsCanPlayOnlyWhenChanged);
            }
            if (_BindLevelStatus) {
                ViewBindings.BindProperty<int>(this, LevelEntry.LevelStatusProperty, LevelStatusChanged, _LevelStatusOnlyWhenChanged);
            }
            if (_BindStarCount) {
                ViewBindings.BindProperty<int>(this, LevelEntry.StarCountProperty, StarCountChanged, _StarCountOnlyWhenChanged);
            }
            if (_BindLevelID) {
                ViewBindings.BindProperty<int>(this, LevelEntry.LevelIDProperty, LevelIDChanged, _LevelIDOnlyWhenChanged);
            }
            if (_BindPlayEffect) {
                ViewBindings.BindCommandExecuted<PlayEffectCommand>(this, LevelEntry.PlayEffect, PlayEffectExecuted);
            }
            if (_BindCanReceiveClick) {
                ViewBindings.BindProperty<bool>(this, LevelEntry.CanReceiveClickProperty, CanReceiveClickChanged, _CanReceiveClickOnlyWhenChanged);
            }
            if (_BindBoxState) {
                // The BoxState binding is typed as LevelEntryBoxState, so BoxStateChanged receives
                // the enum value itself rather than an int.
                ViewBindings.BindProperty<LevelEntryBoxState>(this, LevelEntry.BoxStateProperty, BoxStateChanged, _BoxStateOnlyWhenChanged);
            }
            if (_BindIsBoxLevel) {
                ViewBindings.BindProperty<bool>(this, LevelEntry.IsBoxLevelProperty, IsBoxLevelChanged, _IsBoxLevelOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// All the handlers from here through IsBoxLevelChanged are empty hooks for subclasses to
        /// override. They are called only if their _Bind toggle was true when Bind ran.
        /// </summary>
        public virtual void IniitLevelEntryExecuted(IniitLevelEntryCommand command) {
        }
        
        public virtual void IsCanPlayChanged(bool arg1) {
        }
        
        public virtual void LevelStatusChanged(int arg1) {
        }
        
        public virtual void StarCountChanged(int arg1) {
        }
        
        public virtual void LevelIDChanged(int arg1) {
        }
        
        public virtual void PlayEffectExecuted(PlayEffectCommand command) {
        }
        
        public virtual void CanReceiveClickChanged(bool arg1) {
        }
        
        public virtual void BoxStateChanged(LevelEntryBoxState arg1) {
        }
        
        public virtual void IsBoxLevelChanged(bool arg1) {
        }

        /// <summary>
        /// Each call makes a new command with no payload, sets the view model as Sender and
        /// publishes it on the view model's signal.
        /// </summary>
        public virtual void ExecuteIniitLevelEntry() {
            Signal<IniitLevelEntryCommand> signal = LevelEntry.IniitLevelEntry;
            IniitLevelEntryCommand command = new IniitLevelEntryCommand();
            command.Sender = LevelEntry;
            signal.OnNext(command);
        }

        public virtual void ExecuteUpdateLevelEntry() {
            Signal<UpdateLevelEntryCommand> signal = LevelEntry.UpdateLevelEntry;
            UpdateLevelEntryCommand command = new UpdateLevelEntryCommand();
            command.Sender = LevelEntry;
            signal.OnNext(command);
        }

        public virtual void ExecutePlayEffect() {
            Signal<PlayEffectCommand> signal = LevelEntry.PlayEffect;
            PlayEffectCommand command = new PlayEffectCommand();
            command.Sender = LevelEntry;
            signal.OnNext(command);
        }

        /// <summary>
        /// The overloads that take a command overwrite its Sender with this view's view model,
        /// replacing any Sender the caller had set, and then publish the same instance.
        /// </summary>
        public virtual void ExecuteSelectLevel(SelectLevelCommand command) {
            command.Sender = LevelEntry;
            LevelEntry.SelectLevel.OnNext(command);
        }

        public virtual void ExecuteIniitLevelEntry(IniitLevelEntryCommand command) {
            command.Sender = LevelEntry;
            LevelEntry.IniitLevelEntry.OnNext(command);
        }

        public virtual void ExecuteUpdateLevelEntry(UpdateLevelEntryCommand command) {
            command.Sender = LevelEntry;
            LevelEntry.UpdateLevelEntry.OnNext(command);
        }

        public virtual void ExecutePlayEffect(PlayEffectCommand command) {
            command.Sender = LevelEntry;
            LevelEntry.PlayEffect.OnNext(command);
        }

        /// <summary>
        /// This is the only parameterless-style sender here that carries data: the given StageInfo
        /// travels as the command's Argument.
        /// </summary>
        public virtual void ExecuteSelectLevel(StageInfo arg) {
            Signal<SelectLevelCommand> signal = LevelEntry.SelectLevel;
            SelectLevelCommand command = new SelectLevelCommand();
            command.Sender = LevelEntry;
            command.Argument = arg;
            signal.OnNext(command);
        }
    }
}
