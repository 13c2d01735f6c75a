/*
 * Connects a nickname panel's view model to Unity UI controls. InitializeViewModel seeds the
 * model's nickname and tip from serialized inspector fields. Bind then links an input field, a
 * text label and a button to the model's properties and command, each only when its toggle is
 * true. The ExecuteOKButtonClicked overloads feed the same command from code.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UFrame = uFrame.MVVM;

namespace RenleDor.AEX {
    public class TIINicknamePanelViewBase : uFrame.MVVM.ViewBase {
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public string _nickname;
        [HideInInspector, UFToggleGroup("nickname")]
        public bool _Bindnickname = true;
        /// <summary>
        /// FormerlySerializedAs lets Unity load scene or prefab data saved under the older
        /// lower-case field name, so the InputField assigned there is kept.
        /// </summary>
        [SerializeField, FormerlySerializedAs("_nicknameinput"), HideInInspector, UFGroup("nickname")]
        protected InputField _nicknameInput;
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public string _tip;
        [HideInInspector, UFToggleGroup("tip")]
        public bool _Bindtip = true;
        [SerializeField, FormerlySerializedAs("_tipinput"), HideInInspector, UFGroup("tip")]
        protected Text _tipInput;
        [HideInInspector, UFToggleGroup("OKButtonClicked")]
        public bool _BindOKButtonClicked = true;
        [SerializeField, FormerlySerializedAs("_OKButtonClickedbutton"), HideInInspector, UFGroup("OKButtonClicked")]
        protected Button _OKButtonClickedButton;

        public TIINicknamePanelViewBase() {
        }

        /// <summary>
        /// Returns the base identifier unchanged, so this view adds no identifier of its own.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override System.Type ViewModelType {
            get {
                return typeof(TIINicknamePanelViewModel);
            }
        }

        /// <summary>
        /// Gets the view model for this TIINicknamePanelView.
        /// </summary>
        public TIINicknamePanelViewModel TIINicknamePanel {
            get {
                return (TIINicknamePanelViewModel)base.ViewModelObject;
            }
        }

        /// <summary>
        /// This method does the initial view model Initialization.
        /// Use this method to initialize the default state of your view model.
        /// This is called before anything else
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            // Base initialization runs first, so the two assignments below overwrite whatever it
            // set for nickname and tip with the inspector values.
            base.InitializeViewModel(model);
            TIINicknamePanelViewModel viewModel = (TIINicknamePanelViewModel)model;
            viewModel.nickname = this._nickname;
            viewModel.tip = this._tip;
        }
        public override void Bind() {
            base.Bind();
            // Each toggle defaults to true; clearing one in the inspector leaves that control
            // unbound.
            if (this._Bindnickname) {
                UGUIExtensions.BindInputFieldToProperty(this, this._nicknameInput, this.TIINicknamePanel.nicknameProperty);
            }
            if (this._Bindtip) {
                UGUIExtensions.BindTextToProperty(this, this._tipInput, this.TIINicknamePanel.tipProperty);
            }
            if (this._BindOKButtonClicked) {
                UGUIExtensions.BindButtonToCommand(this, this._OKButtonClickedButton, this.TIINicknamePanel.OKButtonClicked);
            }
        }
        /// <summary>
        /// Builds a fresh command with no extra data, sets this view's model as Sender, and pushes
        /// it to the same OKButtonClicked command that the button is bound to.
        /// </summary>
        public virtual void ExecuteOKButtonClicked() {
            var command = new OKButtonClickedCommand();
            command.Sender = this.TIINicknamePanel;
            this.TIINicknamePanel.OKButtonClicked.OnNext(command);
        }
        /// <summary>
        /// Works like the parameterless overload but uses a command supplied by the caller,
        /// overwriting any Sender it already had.
        /// </summary>
        public virtual void ExecuteOKButtonClicked(OKButtonClickedCommand command) {
            command.Sender = this.TIINicknamePanel;
            this.TIINicknamePanel.OKButtonClicked.OnNext(command);
        }
    }
}
