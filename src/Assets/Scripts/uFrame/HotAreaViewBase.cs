/*
 * Binds a two-sided hot-area view to a HotAreaViewModel. Serialized cooldown values seed the view
 * model, and Bind subscribes virtual hooks to several click and start commands and to the
 * CoolDownStatus state machine property. CoolDownStatusChanged turns each incoming state into a
 * call to a per-state hook, so a subclass can react to a state without type tests of its own. The
 * Execute methods publish commands with the view model set as Sender. The two Try variants carry a
 * callback as their argument.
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
    public class HotAreaViewBase : ViewBase {
        
        /// <summary>
        /// _CoolDownRemainSeconds and _IsActiveSkill are starting values copied in
        /// InitializeViewModel. Bind subscribes to neither of them.
        /// </summary>
        [HideInInspector()]
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        public float _CoolDownRemainSeconds;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [UnityEngine.SerializeField()]
        public bool _IsActiveSkill;
        
        /// <summary>
        /// This flag is passed to BindStateProperty as its last argument. FormerlySerializedAs
        /// keeps values saved under the lower-case field name.
        /// </summary>
        [UFGroup("CoolDownStatus")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [FormerlySerializedAs("_CoolDownStatusonlyWhenChanged")]
        protected bool _CoolDownStatusOnlyWhenChanged;
        
        /// <summary>
        /// Bind checks these toggles, which all default to true. Clearing one leaves the matching
        /// handler unsubscribed.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("LeftAreaBeClicked")]
        public bool _BindLeftAreaBeClicked = true;
        
        [UFToggleGroup("RightAreaBeClicked")]
        [UnityEngine.HideInInspector()]
        public bool _BindRightAreaBeClicked = true;
        
        [UFToggleGroup("CoolDownStatus")]
        [UnityEngine.HideInInspector()]
        public bool _BindCoolDownStatus = true;
        
        [HideInInspector()]
        [UFToggleGroup("HotArea_StartGame")]
        public bool _BindHotArea_StartGame = true;
        
        [HideInInspector()]
        [UFToggleGroup("TryLeftAreaBeClicked")]
        public bool _BindTryLeftAreaBeClicked = true;
        
        [HideInInspector()]
        [UFToggleGroup("TryRightAreaBeClicked")]
        public bool _BindTryRightAreaBeClicked = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(HotAreaViewModel);
            }
        }
        
        /// <summary>
        /// This is a direct cast of ViewModelObject. It throws InvalidCastException when a
        /// different view model type is attached.
        /// </summary>
        public HotAreaViewModel HotArea {
            get {
                return (HotAreaViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// The base initialization runs first. The cast throws unless the model is a
        /// HotAreaViewModel.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            HotAreaViewModel viewModel = ((HotAreaViewModel)(model));
            viewModel.CoolDownRemainSeconds = _CoolDownRemainSeconds;
            viewModel.IsActiveSkill = _IsActiveSkill;
        }

        /// <summary>
        /// Five command bindings and one state binding are created, each only if its toggle is set.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindLeftAreaBeClicked) {
                ViewBindings.BindCommandExecuted<LeftAreaBeClickedCommand>(this, HotArea.LeftAreaBeClicked, LeftAreaBeClickedExecuted);
            }
            if (_BindRightAreaBeClicked) {
                ViewBindings.BindCommandExecuted<RightAreaBeClickedCommand>(this, HotArea.RightAreaBeClicked, RightAreaBeClickedExecuted);
            }
            if (_BindCoolDownStatus) {
                // The state machine's current state arrives as an Invert.StateMachine.State and is
                // routed to CoolDownStatusChanged.
                ViewBindings.BindStateProperty<Invert.StateMachine.State>(this, HotArea.CoolDownStatusProperty, CoolDownStatusChanged, _CoolDownStatusOnlyWhenChanged);
            }
            if (_BindHotArea_StartGame) {
                ViewBindings.BindCommandExecuted<HotArea_StartGameCommand>(this, HotArea.HotArea_StartGame, HotArea_StartGameExecuted);
            }
            if (_BindTryLeftAreaBeClicked) {
                ViewBindings.BindCommandExecuted<TryLeftAreaBeClickedCommand>(this, HotArea.TryLeftAreaBeClicked, TryLeftAreaBeClickedExecuted);
            }
            if (_BindTryRightAreaBeClicked) {
                ViewBindings.BindCommandExecuted<TryRightAreaBeClickedCommand>(this, HotArea.TryRightAreaBeClicked, TryRightAreaBeClickedExecuted);
            }
        }
        
        /// <summary>
        /// The command handlers here and below are empty hooks for subclasses to override.
        /// </summary>
        public virtual void LeftAreaBeClickedExecuted(LeftAreaBeClickedCommand command) {
        }
        
        public virtual void RightAreaBeClickedExecuted(RightAreaBeClickedCommand command) {
        }
        
        /// <summary>
        /// These are three separate if tests, not an else-if chain. A state object that passes more
        /// than one type test, for example through inheritance, fires every matching hook in the
        /// order Waiting, Ready, Init. A state of none of these types fires nothing. Overriding
        /// this method without calling base bypasses all three hooks.
        /// </summary>
        public virtual void CoolDownStatusChanged(Invert.StateMachine.State arg1) {
            if ((arg1 is HotArea_CD_Waiting)) {
                this.OnHotArea_CD_Waiting();
            }
            if ((arg1 is HotArea_CD_Ready)) {
                this.OnHotArea_CD_Ready();
            }
            if ((arg1 is HotArea_CD_Init)) {
                this.OnHotArea_CD_Init();
            }
        }
        
        /// <summary>
        /// These hooks are empty by default, one for each cooldown state tested above.
        /// </summary>
        public virtual void OnHotArea_CD_Waiting() {
        }
        
        public virtual void OnHotArea_CD_Ready() {
        }
        
        public virtual void OnHotArea_CD_Init() {
        }
        
        public virtual void HotArea_StartGameExecuted(HotArea_StartGameCommand command) {
        }
        
        public virtual void TryLeftAreaBeClickedExecuted(TryLeftAreaBeClickedCommand command) {
        }
        
        public virtual void TryRightAreaBeClickedExecuted(TryRightAreaBeClickedCommand command) {
        }

        /// <summary>
        /// Each parameterless sender creates a new command with no payload, sets the view model as
        /// Sender and publishes it.
        /// </summary>
        public virtual void ExecuteLeftAreaBeClicked() {
            Signal<LeftAreaBeClickedCommand> signal = HotArea.LeftAreaBeClicked;
            LeftAreaBeClickedCommand command = new LeftAreaBeClickedCommand();
            command.Sender = HotArea;
            signal.OnNext(command);
        }

        public virtual void ExecuteRightAreaBeClicked() {
            Signal<RightAreaBeClickedCommand> signal = HotArea.RightAreaBeClicked;
            RightAreaBeClickedCommand command = new RightAreaBeClickedCommand();
            command.Sender = HotArea;
            signal.OnNext(command);
        }

        public virtual void ExecuteHotArea_StartGame() {
            Signal<HotArea_StartGameCommand> signal = HotArea.HotArea_StartGame;
            HotArea_StartGameCommand command = new HotArea_StartGameCommand();
            command.Sender = HotArea;
            signal.OnNext(command);
        }

        /// <summary>
        /// The overloads that take a command overwrite the caller's Sender and publish that same
        /// instance.
        /// </summary>
        public virtual void ExecuteLeftAreaBeClicked(LeftAreaBeClickedCommand command) {
            command.Sender = HotArea;
            HotArea.LeftAreaBeClicked.OnNext(command);
        }

        public virtual void ExecuteRightAreaBeClicked(RightAreaBeClickedCommand command) {
            command.Sender = HotArea;
            HotArea.RightAreaBeClicked.OnNext(command);
        }

        public virtual void ExecuteHotArea_StartGame(HotArea_StartGameCommand command) {
            command.Sender = HotArea;
            HotArea.HotArea_StartGame.OnNext(command);
        }

        public virtual void ExecuteTryLeftAreaBeClicked(TryLeftAreaBeClickedCommand command) {
            command.Sender = HotArea;
            HotArea.TryLeftAreaBeClicked.OnNext(command);
        }

        public virtual void ExecuteTryRightAreaBeClicked(TryRightAreaBeClickedCommand command) {
            command.Sender = HotArea;
            HotArea.TryRightAreaBeClicked.OnNext(command);
        }

        /// <summary>
        /// The callback goes onto the command as its Argument. This class never invokes it; the
        /// callback only travels with the command to whoever handles TryLeftAreaBeClicked.
        /// </summary>
        public virtual void ExecuteTryLeftAreaBeClicked(Action<CoolDownStatus> arg) {
            Signal<TryLeftAreaBeClickedCommand> signal = HotArea.TryLeftAreaBeClicked;
            TryLeftAreaBeClickedCommand command = new TryLeftAreaBeClickedCommand();
            command.Sender = HotArea;
            command.Argument = arg;
            signal.OnNext(command);
        }

        /// <summary>
        /// This mirrors the left-side version: the callback taking a CoolDownStatus travels as the
        /// Argument of a new TryRightAreaBeClicked command.
        /// </summary>
        public virtual void ExecuteTryRightAreaBeClicked(Action<CoolDownStatus> arg) {
            Signal<TryRightAreaBeClickedCommand> signal = HotArea.TryRightAreaBeClicked;
            TryRightAreaBeClickedCommand command = new TryRightAreaBeClickedCommand();
            command.Sender = HotArea;
            command.Argument = arg;
            signal.OnNext(command);
        }
    }
}
