/*
 * Connects a PhysicalInteractionScreenViewModel to a Unity view. Serialized fields, hidden in the
 * inspector, supply the model's starting values. Bind subscribes overridable handlers to the
 * model's properties and to two friend collections, and the Execute methods push commands back
 * into the model. The steps run in order: InitializeViewModel copies the serialized values onto
 * the model, then Bind wires each property or collection whose _Bind toggle is true. Every change
 * handler and collection hook here is empty, so a subclass supplies the behaviour by overriding
 * them. All access to the model goes through the PhysicalInteractionScreen cast of
 * ViewModelObject.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;

namespace RenleDor.AEX {
    /// <summary>
    /// Base view with no behaviour of its own beyond wiring. Derived views override the virtual
    /// handlers below to react to model changes, and call the Execute methods to raise commands.
    /// </summary>
    public class PhysicalInteractionScreenViewBase : MenuCommonScreenView {

        /// <summary>
        /// This and the following public fields are starting values, saved with the scene or prefab
        /// but hidden in the inspector. InitializeViewModel copies each one onto the matching view
        /// model property, so editing them changes only the initial state, not later updates.
        /// </summary>
        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _PhysicalCurrentCount;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _PhysicalMaxCount;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _PhysicalRemainTime;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _PhysicalExtraGroupCount;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _PhysicalTotalTime;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _FriendCount;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _PhysicalPeriodCut;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _PhysicalCountPerGroup;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _PhysicalExtraCount;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _FriendLevel1Count;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _FriendLevel2Count;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _FriendLevel3Count;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public int _FriendLevel4Count;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public bool _IsSendLoading;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public bool _IsReceiveLoading;

        [SerializeField,UFGroup("View Model Properties"),HideInInspector]
        public bool _SucceededLinkFacebook;

        /// <summary>
        /// Per-property flags forwarded as the third argument of BindProperty in Bind.
        /// FormerlySerializedAs lets Unity load a value stored under the listed lower-case name
        /// into the renamed field, so existing scenes keep their setting.
        /// </summary>
        [FormerlySerializedAs("_PhysicalTotalTimeonlyWhenChanged"),SerializeField,UFGroup("PhysicalTotalTime"),HideInInspector]
        protected bool _PhysicalTotalTimeOnlyWhenChanged;
        [FormerlySerializedAs("_PhysicalRemainTimeonlyWhenChanged"),SerializeField,UFGroup("PhysicalRemainTime"),HideInInspector]
        protected bool _PhysicalRemainTimeOnlyWhenChanged;
        [FormerlySerializedAs("_PhysicalPeriodCutonlyWhenChanged"),SerializeField,UFGroup("PhysicalPeriodCut"),HideInInspector]
        protected bool _PhysicalPeriodCutOnlyWhenChanged;
        [FormerlySerializedAs("_PhysicalMaxCountonlyWhenChanged"),SerializeField,UFGroup("PhysicalMaxCount"),HideInInspector]
        protected bool _PhysicalMaxCountOnlyWhenChanged;
        [FormerlySerializedAs("_PhysicalExtraGroupCountonlyWhenChanged"),SerializeField,UFGroup("PhysicalExtraGroupCount"),HideInInspector]
        protected bool _PhysicalExtraGroupCountOnlyWhenChanged;
        [FormerlySerializedAs("_PhysicalCurrentCountonlyWhenChanged"),SerializeField,UFGroup("PhysicalCurrentCount"),HideInInspector]
        protected bool _PhysicalCurrentCountOnlyWhenChanged;
        [FormerlySerializedAs("_FriendCountonlyWhenChanged"),SerializeField,UFGroup("FriendCount"),HideInInspector]
        protected bool _FriendCountOnlyWhenChanged;
        [FormerlySerializedAs("_PhysicalCountPerGrouponlyWhenChanged"),SerializeField,UFGroup("PhysicalCountPerGroup"),HideInInspector]
        protected bool _PhysicalCountPerGroupOnlyWhenChanged;
        [FormerlySerializedAs("_PhysicalExtraCountonlyWhenChanged"),SerializeField,UFGroup("PhysicalExtraCount"),HideInInspector]
        protected bool _PhysicalExtraCountOnlyWhenChanged;
        [FormerlySerializedAs("_GUIAnimationFlagonlyWhenChanged"),SerializeField,UFGroup("GUIAnimationFlag"),HideInInspector]
        protected bool _GUIAnimationFlagOnlyWhenChanged;
        /// <summary>
        /// Transform passed to BindToViewCollection for ReceiveFriendCollection; it is forwarded
        /// as-is alongside the create, add and remove callbacks.
        /// </summary>
        [FormerlySerializedAs("_ReceiveFriendCollectionparent"),SerializeField,UFGroup("ReceiveFriendCollection"),HideInInspector]
        protected Transform _ReceiveFriendCollectionParent;
        /// <summary>
        /// Boolean forwarded to BindToViewCollection for ReceiveFriendCollection together with the
        /// parent transform above.
        /// </summary>
        [FormerlySerializedAs("_ReceiveFriendCollectionviewFirst"),SerializeField,UFGroup("ReceiveFriendCollection"),HideInInspector]
        protected bool _ReceiveFriendCollectionViewFirst;
        /// <summary>
        /// Same role as _ReceiveFriendCollectionParent, but for SendFriendCollection.
        /// </summary>
        [FormerlySerializedAs("_SendFriendCollectionparent"),SerializeField,UFGroup("SendFriendCollection"),HideInInspector]
        protected Transform _SendFriendCollectionParent;
        [FormerlySerializedAs("_SendFriendCollectionviewFirst"),SerializeField,UFGroup("SendFriendCollection"),HideInInspector]
        protected bool _SendFriendCollectionViewFirst;
        [FormerlySerializedAs("_IsSendLoadingonlyWhenChanged"),SerializeField,UFGroup("IsSendLoading"),HideInInspector]
        protected bool _IsSendLoadingOnlyWhenChanged;
        [FormerlySerializedAs("_IsReceiveLoadingonlyWhenChanged"),SerializeField,UFGroup("IsReceiveLoading"),HideInInspector]
        protected bool _IsReceiveLoadingOnlyWhenChanged;
        [FormerlySerializedAs("_SucceededLinkFacebookonlyWhenChanged"),SerializeField,UFGroup("SucceededLinkFacebook"),HideInInspector]
        protected bool _SucceededLinkFacebookOnlyWhenChanged;
        /// <summary>
        /// Each _Bind toggle defaults to true. Setting one to false makes Bind skip that property
        /// or collection entirely, so its handler is never subscribed and never called.
        /// </summary>
        [UFToggleGroup("PhysicalTotalTime"),HideInInspector]
        public bool _BindPhysicalTotalTime = true;
        [UFToggleGroup("PhysicalRemainTime"),HideInInspector]
        public bool _BindPhysicalRemainTime = true;
        [UFToggleGroup("PhysicalPeriodCut"),HideInInspector]
        public bool _BindPhysicalPeriodCut = true;
        [UFToggleGroup("PhysicalMaxCount"),HideInInspector]
        public bool _BindPhysicalMaxCount = true;
        [UFToggleGroup("PhysicalExtraGroupCount"),HideInInspector]
        public bool _BindPhysicalExtraGroupCount = true;
        [UFToggleGroup("PhysicalCurrentCount"),HideInInspector]
        public bool _BindPhysicalCurrentCount = true;
        [UFToggleGroup("FriendCount"),HideInInspector]
        public bool _BindFriendCount = true;
        [UFToggleGroup("PhysicalCountPerGroup"),HideInInspector]
        public bool _BindPhysicalCountPerGroup = true;
        [UFToggleGroup("PhysicalExtraCount"),HideInInspector]
        public bool _BindPhysicalExtraCount = true;
        /// <summary>
        /// GUIAnimationFlag can be bound and has a change flag, but no starting-value field, so
        /// InitializeViewModel leaves it as the model provides it.
        /// </summary>
        [UFToggleGroup("GUIAnimationFlag"),HideInInspector]
        public bool _BindGUIAnimationFlag = true;
        [UFToggleGroup("ReceiveFriendCollection"),HideInInspector]
        public bool _BindReceiveFriendCollection = true;
        [UFToggleGroup("SendFriendCollection"),HideInInspector]
        public bool _BindSendFriendCollection = true;
        [UFToggleGroup("IsSendLoading"),HideInInspector]
        public bool _BindIsSendLoading = true;
        [UFToggleGroup("IsReceiveLoading"),HideInInspector]
        public bool _BindIsReceiveLoading = true;
        [UFToggleGroup("SucceededLinkFacebook"),HideInInspector]
        public bool _BindSucceededLinkFacebook = true;
        /// <summary>
        /// Returns the base identifier unchanged; overriding it here only gives subclasses a place
        /// to change it.
        /// </summary>
        public override string DefaultIdentifier { get {return base.DefaultIdentifier;}}
        /// <summary>
        /// Declares which view model type this view works with.
        /// </summary>
        public override Type ViewModelType {
            get { return typeof(PhysicalInteractionScreenViewModel); }
        }
        
        /// <summary>
        /// Casts ViewModelObject on every access. A model of another type throws
        /// InvalidCastException, and a null model yields null, so any member access on the result
        /// then throws.
        /// </summary>
        public PhysicalInteractionScreenViewModel PhysicalInteractionScreen {
            get { return (PhysicalInteractionScreenViewModel)ViewModelObject; }
        }
        
        /// <summary>
        /// Runs the base initialization first and then overwrites the model's properties with the
        /// serialized starting values, so these values win over anything the base step set for the
        /// same properties.
        /// </summary>
        protected override void InitializeViewModel (ViewModel model)
        {
            base.InitializeViewModel (model);
            // Direct cast: passing a model that is not a PhysicalInteractionScreenViewModel throws
            // here before any value is copied.
            var concreteViewModel = (PhysicalInteractionScreenViewModel)model;
            concreteViewModel.PhysicalCurrentCount = _PhysicalCurrentCount;
            concreteViewModel.PhysicalMaxCount = _PhysicalMaxCount;
            concreteViewModel.PhysicalRemainTime = _PhysicalRemainTime;
            concreteViewModel.PhysicalExtraGroupCount = _PhysicalExtraGroupCount;
            concreteViewModel.PhysicalTotalTime = _PhysicalTotalTime;
            concreteViewModel.FriendCount = _FriendCount;
            concreteViewModel.PhysicalPeriodCut = _PhysicalPeriodCut;
            concreteViewModel.PhysicalCountPerGroup = _PhysicalCountPerGroup;
            concreteViewModel.PhysicalExtraCount = _PhysicalExtraCount;
            // FriendLevel1Count to FriendLevel4Count receive starting values here, but Bind
            // subscribes no handler for them.
            concreteViewModel.FriendLevel1Count = _FriendLevel1Count;
            concreteViewModel.FriendLevel2Count = _FriendLevel2Count;
            concreteViewModel.FriendLevel3Count = _FriendLevel3Count;
            concreteViewModel.FriendLevel4Count = _FriendLevel4Count;
            concreteViewModel.IsSendLoading = _IsSendLoading;
            concreteViewModel.IsReceiveLoading = _IsReceiveLoading;
            concreteViewModel.SucceededLinkFacebook = _SucceededLinkFacebook;

        }
        
        /// <summary>
        /// Calls base.Bind first, then subscribes one handler per enabled toggle. Ten properties go
        /// through BindProperty, then both collections through BindToViewCollection, then the three
        /// loading and link flags. The call order matches the order of the if blocks.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (_BindPhysicalTotalTime) {
                // Subscribes PhysicalTotalTimeChanged to the model's property, passing the
                // matching OnlyWhenChanged flag unchanged.
                this.BindProperty(PhysicalInteractionScreen.PhysicalTotalTimeProperty, PhysicalTotalTimeChanged,_PhysicalTotalTimeOnlyWhenChanged);
            }
            if (_BindPhysicalRemainTime) {
                this.BindProperty(PhysicalInteractionScreen.PhysicalRemainTimeProperty, PhysicalRemainTimeChanged,_PhysicalRemainTimeOnlyWhenChanged);
            }
            if (_BindPhysicalPeriodCut) {
                this.BindProperty(PhysicalInteractionScreen.PhysicalPeriodCutProperty, PhysicalPeriodCutChanged,_PhysicalPeriodCutOnlyWhenChanged);
            }
            if (_BindPhysicalMaxCount) {
                this.BindProperty(PhysicalInteractionScreen.PhysicalMaxCountProperty, PhysicalMaxCountChanged,_PhysicalMaxCountOnlyWhenChanged);
            }
            if (_BindPhysicalExtraGroupCount) {
                this.BindProperty(PhysicalInteractionScreen.PhysicalExtraGroupCountProperty, PhysicalExtraGroupCountChanged,_PhysicalExtraGroupCountOnlyWhenChanged);
            }
            if (_BindPhysicalCurrentCount) {
                this.BindProperty(PhysicalInteractionScreen.PhysicalCurrentCountProperty, PhysicalCurrentCountChanged,_PhysicalCurrentCountOnlyWhenChanged);
            }
            if (_BindFriendCount) {
                this.BindProperty(PhysicalInteractionScreen.FriendCountProperty, FriendCountChanged,_FriendCountOnlyWhenChanged);
            }
            if (_BindPhysicalCountPerGroup) {
                this.BindProperty(PhysicalInteractionScreen.PhysicalCountPerGroupProperty, PhysicalCountPerGroupChanged,_PhysicalCountPerGroupOnlyWhenChanged);
            }
            if (_BindPhysicalExtraCount) {
                this.BindProperty(PhysicalInteractionScreen.PhysicalExtraCountProperty, PhysicalExtraCountChanged,_PhysicalExtraCountOnlyWhenChanged);
            }
            if (_BindGUIAnimationFlag) {
                // GUIAnimationFlag is the one string-valued property; its handler takes a string,
                // unlike the int handlers above.
                this.BindProperty(PhysicalInteractionScreen.GUIAnimationFlagProperty, GUIAnimationFlagChanged,_GUIAnimationFlagOnlyWhenChanged);
            }
            // Binds the model's ReceiveFriendCollection to child views.
            // ReceiveFriendCollectionCreateView builds a view per item, the Added and Removed
            // hooks get that view, and the parent transform and view-first flag come from the
            // serialized fields.
            if (_BindReceiveFriendCollection) {
                this.BindToViewCollection(
                PhysicalInteractionScreen.ReceiveFriendCollection,
                ReceiveFriendCollectionCreateView,
                ReceiveFriendCollectionAdded,
                ReceiveFriendCollectionRemoved,
                _ReceiveFriendCollectionParent,_ReceiveFriendCollectionViewFirst);
            }
            // Same wiring as the receive collection, using the SendFriendCollection callbacks and
            // serialized settings.
            if (_BindSendFriendCollection) {
                this.BindToViewCollection(
                PhysicalInteractionScreen.SendFriendCollection,
                SendFriendCollectionCreateView,
                SendFriendCollectionAdded,
                SendFriendCollectionRemoved,
                _SendFriendCollectionParent,_SendFriendCollectionViewFirst);
            }
            if (_BindIsSendLoading) {
                // The two loading flags and the link flag bind last, with bool handlers.
                this.BindProperty(PhysicalInteractionScreen.IsSendLoadingProperty, IsSendLoadingChanged,_IsSendLoadingOnlyWhenChanged);
            }
            if (_BindIsReceiveLoading) {
                this.BindProperty(PhysicalInteractionScreen.IsReceiveLoadingProperty, IsReceiveLoadingChanged,_IsReceiveLoadingOnlyWhenChanged);
            }
            if (_BindSucceededLinkFacebook) {
                this.BindProperty(PhysicalInteractionScreen.SucceededLinkFacebookProperty, SucceededLinkFacebookChanged,_SucceededLinkFacebookOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook called through the binding set up in Bind. Each int handler below receives
        /// the new property value as arg1 and does nothing unless overridden.
        /// </summary>
        public virtual void PhysicalTotalTimeChanged(int arg1){}
        
        public virtual void PhysicalRemainTimeChanged(int arg1){}
        
        public virtual void PhysicalPeriodCutChanged(int arg1){}
        
        public virtual void PhysicalMaxCountChanged(int arg1){}
        
        public virtual void PhysicalExtraGroupCountChanged(int arg1){}
        
        public virtual void PhysicalCurrentCountChanged(int arg1){}
        
        public virtual void FriendCountChanged(int arg1){}
        
        public virtual void PhysicalCountPerGroupChanged(int arg1){}
        
        public virtual void PhysicalExtraCountChanged(int arg1){}
        
        /// <summary>
        /// Receives the new string value of GUIAnimationFlag; empty unless a subclass overrides it.
        /// </summary>
        public virtual void GUIAnimationFlagChanged(string arg1){}
        
        /// <summary>
        /// Default factory for each ReceiveFriendCollection item: instantiates a view for the
        /// item's view model. Override it to choose another prefab or setup.
        /// </summary>
        public virtual ViewBase ReceiveFriendCollectionCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        
        /// <summary>
        /// Empty hooks handed to BindToViewCollection for added and removed receive-collection
        /// views.
        /// </summary>
        public virtual void ReceiveFriendCollectionAdded(ViewBase view) {}
        
        public virtual void ReceiveFriendCollectionRemoved(ViewBase view) {}
        
        /// <summary>
        /// Default factory for each SendFriendCollection item, same as the receive factory.
        /// </summary>
        public virtual ViewBase SendFriendCollectionCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        
        /// <summary>
        /// Empty hooks handed to BindToViewCollection for added and removed send-collection views.
        /// </summary>
        public virtual void SendFriendCollectionAdded(ViewBase view) {}
        
        public virtual void SendFriendCollectionRemoved(ViewBase view) {}
        
        /// <summary>
        /// Empty bool handlers for the loading and link flags bound at the end of Bind.
        /// </summary>
        public virtual void IsSendLoadingChanged(bool arg1){}
        
        public virtual void IsReceiveLoadingChanged(bool arg1){}
        
        public virtual void SucceededLinkFacebookChanged(bool arg1){}
        
        /// <summary>
        /// Builds a fresh command whose Sender is this view's model and pushes it into the model's
        /// GetExtraMaxLifeCmd stream with OnNext. The other parameterless Execute methods follow
        /// the same pattern, each for its own command.
        /// </summary>
        public virtual void ExecuteGetExtraMaxLifeCmd()
        {
            PhysicalInteractionScreen.GetExtraMaxLifeCmd.OnNext(new GetExtraMaxLifeCmdCommand{ Sender = PhysicalInteractionScreen});
        }

        
        public virtual void ExecuteInviteFriendsCmd()
        {
            PhysicalInteractionScreen.InviteFriendsCmd.OnNext(new InviteFriendsCmdCommand{ Sender = PhysicalInteractionScreen});
        }

        
        public virtual void ExecuteUpdatePhysicalScreenCmd()
        {
            PhysicalInteractionScreen.UpdatePhysicalScreenCmd.OnNext(new UpdatePhysicalScreenCmdCommand{ Sender = PhysicalInteractionScreen});
        }

        
        public virtual void ExecuteSendLifesCmd()
        {
            PhysicalInteractionScreen.SendLifesCmd.OnNext(new SendLifesCmdCommand{ Sender = PhysicalInteractionScreen});
        }

        
        public virtual void ExecuteReceiveLifesCmd()
        {
            PhysicalInteractionScreen.ReceiveLifesCmd.OnNext(new ReceiveLifesCmdCommand{ Sender = PhysicalInteractionScreen});
        }

        
        /// <summary>
        /// The name WathchAdsCmd is used as it stands on both the method and the model's command.
        /// </summary>
        public virtual void ExecuteWathchAdsCmd()
        {
            PhysicalInteractionScreen.WathchAdsCmd.OnNext(new WathchAdsCmdCommand{ Sender = PhysicalInteractionScreen});
        }

        
        /// <summary>
        /// Overload that takes a caller-built command. It overwrites command.Sender with this
        /// view's model before pushing, so any Sender the caller set is replaced and the caller's
        /// object itself is changed.
        /// </summary>
        public virtual void ExecuteGetExtraMaxLifeCmd(GetExtraMaxLifeCmdCommand command)
        {
            command.Sender = PhysicalInteractionScreen;
            PhysicalInteractionScreen.GetExtraMaxLifeCmd.OnNext(command);
        }
        
        /// <summary>
        /// Same overwrite-then-push pattern for InviteFriendsCmd.
        /// </summary>
        public virtual void ExecuteInviteFriendsCmd(InviteFriendsCmdCommand command)
        {
            command.Sender = PhysicalInteractionScreen;
            PhysicalInteractionScreen.InviteFriendsCmd.OnNext(command);
        }
        
        /// <summary>
        /// Same overwrite-then-push pattern for UpdatePhysicalScreenCmd.
        /// </summary>
        public virtual void ExecuteUpdatePhysicalScreenCmd(UpdatePhysicalScreenCmdCommand command)
        {
            command.Sender = PhysicalInteractionScreen;
            PhysicalInteractionScreen.UpdatePhysicalScreenCmd.OnNext(command);
        }
        
        /// <summary>
        /// Same overwrite-then-push pattern for SendLifesCmd.
        /// </summary>
        public virtual void ExecuteSendLifesCmd(SendLifesCmdCommand command)
        {
            command.Sender = PhysicalInteractionScreen;
            PhysicalInteractionScreen.SendLifesCmd.OnNext(command);
        }
        
        /// <summary>
        /// Same overwrite-then-push pattern for ReceiveLifesCmd.
        /// </summary>
        public virtual void ExecuteReceiveLifesCmd(ReceiveLifesCmdCommand command)
        {
            command.Sender = PhysicalInteractionScreen;
            PhysicalInteractionScreen.ReceiveLifesCmd.OnNext(command);
        }
        
        /// <summary>
        /// Same overwrite-then-push pattern for WathchAdsCmd. A null command throws when Sender is
        /// assigned, before anything is pushed.
        /// </summary>
        public virtual void ExecuteWathchAdsCmd(WathchAdsCmdCommand command)
        {
            command.Sender = PhysicalInteractionScreen;
            PhysicalInteractionScreen.WathchAdsCmd.OnNext(command);
        }
    }
}
