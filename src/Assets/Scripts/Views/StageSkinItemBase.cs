/*
 * Binds a stage-skin item view to a StageSkinItemViewModel. Serialized SkinID and IsOwn values
 * become the view model's starting state, and Bind subscribes virtual handlers to those two
 * properties and to the ShowGetStageSkinEffect command. Each subscription has its own toggle. The
 * Execute methods publish UpdateStageSkinItem and ShowGetStageSkinEffect commands with the view
 * model set as Sender.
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
    public class StageSkinItemBase : ViewBase {
        
        /// <summary>
        /// _SkinID and _IsOwn are hidden, serialized starting values. In this class they are read
        /// only by InitializeViewModel.
        /// </summary>
        [HideInInspector()]
        [UnityEngine.SerializeField()]
        [UFGroup("View Model Properties")]
        public string _SkinID;
        
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public bool _IsOwn;
        
        /// <summary>
        /// Each flag is passed as the last argument of its property binding in Bind.
        /// FormerlySerializedAs keeps values saved under the older lower-case field names.
        /// </summary>
        [HideInInspector()]
        [UnityEngine.SerializeField()]
        [FormerlySerializedAs("_SkinIDonlyWhenChanged")]
        [UFGroup("SkinID")]
        protected bool _SkinIDOnlyWhenChanged;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("IsOwn")]
        [FormerlySerializedAs("_IsOwnonlyWhenChanged")]
        protected bool _IsOwnOnlyWhenChanged;
        
        /// <summary>
        /// Bind checks these toggles, which all default to true. A cleared toggle means the
        /// matching handler is never subscribed.
        /// </summary>
        [UFToggleGroup("SkinID")]
        [UnityEngine.HideInInspector()]
        public bool _BindSkinID = true;
        
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("IsOwn")]
        public bool _BindIsOwn = true;
        
        [HideInInspector()]
        [UFToggleGroup("ShowGetStageSkinEffect")]
        public bool _BindShowGetStageSkinEffect = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(StageSkinItemViewModel);
            }
        }
        
        /// <summary>
        /// This is a direct cast of ViewModelObject, so it throws if another view model type is
        /// attached. Every use of StageSkinItem in Bind and the Execute methods performs this cast
        /// again.
        /// </summary>
        public StageSkinItemViewModel StageSkinItem {
            get {
                return (StageSkinItemViewModel)ViewModelObject;
            }
        }
        
        /// <summary>
        /// The base initialization runs first. The cast throws unless the model is a
        /// StageSkinItemViewModel.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            StageSkinItemViewModel viewModel = ((StageSkinItemViewModel)(model));
            viewModel.SkinID = _SkinID;
            viewModel.IsOwn = _IsOwn;
        }
        
        /// <summary>
        /// UpdateStageSkinItem has Execute methods below but no executed-handler binding here, so
        /// this class can only send it.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindSkinID) {
                ViewBindings.BindProperty<string>(this, this.StageSkinItem.SkinIDProperty, SkinIDChanged, _SkinIDOnlyWhenChanged);
            }
            if (_BindIsOwn) {
                ViewBindings.BindProperty<bool>(this, this.StageSkinItem.IsOwnProperty, IsOwnChanged, _IsOwnOnlyWhenChanged);
            }
            if (_BindShowGetStageSkinEffect) {
                ViewBindings.BindCommandExecuted<ShowGetStageSkinEffectCommand>(this, this.StageSkinItem.ShowGetStageSkinEffect, ShowGetStageSkinEffectExecuted);
            }
        }
        
        /// <summary>
        /// These three handlers are empty hooks for subclasses to override.
        /// </summary>
        public virtual void SkinIDChanged(string arg1) {
        }
        
        public virtual void IsOwnChanged(bool arg1) {
        }
        
        public virtual void ShowGetStageSkinEffectExecuted(ShowGetStageSkinEffectCommand command) {
        }
        
        /// <summary>
        /// Each call creates a new command, sets the view model as Sender and publishes it.
        /// </summary>
        public virtual void ExecuteUpdateStageSkinItem() {
            Signal<UpdateStageSkinItemCommand> signal = this.StageSkinItem.UpdateStageSkinItem;
            UpdateStageSkinItemCommand command = new UpdateStageSkinItemCommand();
            command.Sender = this.StageSkinItem;
            signal.OnNext(command);
        }
        
        public virtual void ExecuteShowGetStageSkinEffect() {
            Signal<ShowGetStageSkinEffectCommand> signal = this.StageSkinItem.ShowGetStageSkinEffect;
            ShowGetStageSkinEffectCommand command = new ShowGetStageSkinEffectCommand();
            command.Sender = this.StageSkinItem;
            signal.OnNext(command);
        }
        
        /// <summary>
        /// Both overloads that take a command replace the caller's Sender before publishing that
        /// same instance.
        /// </summary>
        public virtual void ExecuteUpdateStageSkinItem(UpdateStageSkinItemCommand command) {
            command.Sender = this.StageSkinItem;
            this.StageSkinItem.UpdateStageSkinItem.OnNext(command);
        }
        
        public virtual void ExecuteShowGetStageSkinEffect(ShowGetStageSkinEffectCommand command) {
            command.Sender = this.StageSkinItem;
            this.StageSkinItem.ShowGetStageSkinEffect.OnNext(command);
        }
    }
}
