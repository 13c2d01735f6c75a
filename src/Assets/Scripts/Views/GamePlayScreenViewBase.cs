/*
 * A uFrame MVVM view for GamePlayScreenViewModel. InitializeViewModel copies the serialized
 * _StageId into the view model. Bind subscribes to the StageId property and to three commands, and
 * each _Bind flag can switch its subscription off. The empty virtual handlers are hooks for
 * subclasses to override. The Execute methods work the other way: each sets the view model as
 * sender and pushes the command into the same stream that Bind subscribes to.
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
    public class GamePlayScreenViewBase : MapCommonScreenView {
        
        [HideInInspector()]
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        public string _StageId;
        
        /// <summary>
        /// FormerlySerializedAs lets Unity load values saved under the old lowercase field name.
        /// The value is passed as the last argument of the StageId BindProperty call.
        /// </summary>
        [FormerlySerializedAs("_StageIdonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("StageId")]
        [UnityEngine.SerializeField()]
        protected bool _StageIdOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind skips the StageId subscription, so StageIdChanged is not wired to the
        /// property.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("StageId")]
        public bool _BindStageId = true;
        
        [HideInInspector()]
        [UFToggleGroup("GamePlayScreen_Shock")]
        public bool _BindGamePlayScreen_Shock = true;
        
        [HideInInspector()]
        [UFToggleGroup("GamePlayScreen_DrawTip")]
        public bool _BindGamePlayScreen_DrawTip = true;
        
        [HideInInspector()]
        [UFToggleGroup("BG_BlackHoleStyle")]
        public bool _BindBG_BlackHoleStyle = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(GamePlayScreenViewModel);
            }
        }
        
        /// <summary>
        /// This is a hard cast, so it throws if the bound view model is of any type other than
        /// GamePlayScreenViewModel.
        /// </summary>
        public GamePlayScreenViewModel GamePlayScreen {
            get {
                return (GamePlayScreenViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// The serialized _StageId is assigned after the base initialization, so it replaces any
        /// StageId value set earlier.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            GamePlayScreenViewModel viewModel = ((GamePlayScreenViewModel)(model));
            viewModel.StageId = _StageId;
        }
        
        /// <summary>
        /// The inherited bindings are set up first. Each binding below is added only when its
        /// inspector flag is true.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindStageId) {
                ViewBindings.BindProperty<string>(this, GamePlayScreen.StageIdProperty, StageIdChanged, _StageIdOnlyWhenChanged);
            }
            if (_BindGamePlayScreen_Shock) {
                ViewBindings.BindCommandExecuted<GamePlayScreen_ShockCommand>(this, GamePlayScreen.GamePlayScreen_Shock, GamePlayScreen_ShockExecuted);
            }
            if (_BindGamePlayScreen_DrawTip) {
                ViewBindings.BindCommandExecuted<GamePlayScreen_DrawTipCommand>(this, GamePlayScreen.GamePlayScreen_DrawTip, GamePlayScreen_DrawTipExecuted);
            }
            if (_BindBG_BlackHoleStyle) {
                ViewBindings.BindCommandExecuted<BG_BlackHoleStyleCommand>(this, GamePlayScreen.BG_BlackHoleStyle, BG_BlackHoleStyleExecuted);
            }
        }
        
        /// <summary>
        /// The default is empty. Override it in a subclass to react when StageId changes.
        /// </summary>
        public virtual void StageIdChanged(string arg1) {
        }
        
        public virtual void GamePlayScreen_ShockExecuted(GamePlayScreen_ShockCommand command) {
        }
        
        public virtual void GamePlayScreen_DrawTipExecuted(GamePlayScreen_DrawTipCommand command) {
        }
        
        public virtual void BG_BlackHoleStyleExecuted(BG_BlackHoleStyleCommand command) {
        }

        /// <summary>
        /// Sender is set before OnNext, so subscribers see the issuing view model on the command.
        /// </summary>
        public virtual void ExecuteGamePlayScreen_Shock(GamePlayScreen_ShockCommand command) {
            command.Sender = GamePlayScreen;
            GamePlayScreen.GamePlayScreen_Shock.OnNext(command);
        }

        public virtual void ExecuteGamePlayScreen_DrawTip(GamePlayScreen_DrawTipCommand command) {
            command.Sender = GamePlayScreen;
            GamePlayScreen.GamePlayScreen_DrawTip.OnNext(command);
        }

        public virtual void ExecuteBG_BlackHoleStyle(BG_BlackHoleStyleCommand command) {
            command.Sender = GamePlayScreen;
            GamePlayScreen.BG_BlackHoleStyle.OnNext(command);
        }
    }
}
