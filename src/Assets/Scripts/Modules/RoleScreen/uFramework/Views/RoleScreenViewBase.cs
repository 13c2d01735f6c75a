/*
 * Connects a RoleScreenViewModel to a Unity view in two directions. InitializeViewModel copies
 * values set on the serialized fields onto the model. Bind then subscribes, for each _Bind switch
 * that is on, a property, collection or command of the model to an overridable callback through
 * the uFrame ViewBindings helpers. The change and added/removed callbacks here have empty bodies,
 * and the create-view callbacks only call InstantiateView, so visible behaviour comes from
 * subclasses that override them. The Execute methods go the other way, pushing command objects
 * into the model's command streams with the model itself as Sender.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
namespace RenleDor.AEX
{
    /// <summary>
    /// Base view for the role screen. It extends CenterCommonScreenView with the role screen's
    /// starting model values, per-binding switches and command helpers, and leaves every reaction
    /// to overriding classes.
    /// </summary>
    public class RoleScreenViewBase : CenterCommonScreenView
    {
        /// <summary>
        /// Starting values for the view model, copied one-to-one onto RoleScreenViewModel in
        /// InitializeViewModel. SerializeField with HideInInspector keeps each value saved with the
        /// object while hiding it from Unity's default inspector.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _IsCompounding;
        /// <summary>
        /// Holds a view, not a model. Its view model is fetched during initialization and cast with
        /// as to CompoundAItemViewModel, so leaving this empty, or pointing it at a view with
        /// another model type, leaves AViewModel null.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public ViewBase _AViewModel;
        /// <summary>
        /// Same handling as _AViewModel, cast to CompoundBItemViewModel.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public ViewBase _BViewModel;
        /// <summary>
        /// Same handling as _AViewModel, cast to CompoundCItemViewModel.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public ViewBase _CViewModel;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _GAType;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _GBType;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _GCType;
        /// <summary>
        /// This field, _SelectSkin, _CurrentIsOpeningIndex, the three tip-text strings and the
        /// three view references are only copied at initialization. Bind registers no callback for
        /// any of them, so later changes to them reach a subclass only if it reads RoleScreen
        /// directly.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public MainObjectSkillType _SelectSkill;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _PlayerID;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _PlayerLevel;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _GACount;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _GBCount;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _GCCount;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _SelectSkin;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _GBIsUsing;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _GCIsUsing;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _GBUsingRemainTime;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _GCUsingRemainTime;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _GBoxOpenRemainTime;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _GBoxIsOpening;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _GBoxCount;
        /// <summary>
        /// Copied as is; nothing in this class checks it against GBoxCount or the open-box
        /// collection.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public int _CurrentIsOpeningIndex;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _GATipTextShow;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _GBTipTextShow;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _GCTipTextShow;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _CanUseGA;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _CanUseGB;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public bool _CanUseGC;
        /// <summary>
        /// Passed as the last argument of the matching ViewBindings.BindProperty call in Bind.
        /// FormerlySerializedAs lets Unity load a value stored under the lowercase
        /// "onlyWhenChanged" spelling into this field, so removing that attribute can drop saved
        /// values back to false. The same holds for every OnlyWhenChanged field below.
        /// </summary>
        [FormerlySerializedAs("_IsCompoundingonlyWhenChanged")]
        [UFGroup("IsCompounding")]
        [SerializeField]
        [HideInInspector]
        protected bool _IsCompoundingOnlyWhenChanged;
        [FormerlySerializedAs("_GATypeonlyWhenChanged")]
        [UFGroup("GAType")]
        [SerializeField]
        [HideInInspector]
        protected bool _GATypeOnlyWhenChanged;
        [FormerlySerializedAs("_GBTypeonlyWhenChanged")]
        [UFGroup("GBType")]
        [SerializeField]
        [HideInInspector]
        protected bool _GBTypeOnlyWhenChanged;
        [FormerlySerializedAs("_GCTypeonlyWhenChanged")]
        [UFGroup("GCType")]
        [SerializeField]
        [HideInInspector]
        protected bool _GCTypeOnlyWhenChanged;
        [FormerlySerializedAs("_PlayerIDonlyWhenChanged")]
        [UFGroup("PlayerID")]
        [SerializeField]
        [HideInInspector]
        protected bool _PlayerIDOnlyWhenChanged;
        [FormerlySerializedAs("_PlayerLevelonlyWhenChanged")]
        [UFGroup("PlayerLevel")]
        [SerializeField]
        [HideInInspector]
        protected bool _PlayerLevelOnlyWhenChanged;
        [FormerlySerializedAs("_GACountonlyWhenChanged")]
        [UFGroup("GACount")]
        [SerializeField]
        [HideInInspector]
        protected bool _GACountOnlyWhenChanged;
        [FormerlySerializedAs("_GBCountonlyWhenChanged")]
        [UFGroup("GBCount")]
        [SerializeField]
        [HideInInspector]
        protected bool _GBCountOnlyWhenChanged;
        [FormerlySerializedAs("_GCCountonlyWhenChanged")]
        [UFGroup("GCCount")]
        [SerializeField]
        [HideInInspector]
        protected bool _GCCountOnlyWhenChanged;
        /// <summary>
        /// Transform handed to BindToViewCollection as the parent for skin item views. The
        /// ViewFirst flag next to it is passed in the same call without any change.
        /// </summary>
        [FormerlySerializedAs("_SkinItemCollectionparent")]
        [UFGroup("SkinItemCollection")]
        [SerializeField]
        [HideInInspector]
        protected Transform _SkinItemCollectionParent;
        [FormerlySerializedAs("_SkinItemCollectionviewFirst")]
        [UFGroup("SkinItemCollection")]
        [SerializeField]
        [HideInInspector]
        protected bool _SkinItemCollectionViewFirst;
        /// <summary>
        /// Parent and ViewFirst flag for the skill item collection, used the same way as the skin
        /// pair.
        /// </summary>
        [FormerlySerializedAs("_SkillItemCollectionparent")]
        [UFGroup("SkillItemCollection")]
        [SerializeField]
        [HideInInspector]
        protected Transform _SkillItemCollectionParent;
        [FormerlySerializedAs("_SkillItemCollectionviewFirst")]
        [UFGroup("SkillItemCollection")]
        [SerializeField]
        [HideInInspector]
        protected bool _SkillItemCollectionViewFirst;
        [FormerlySerializedAs("_GBIsUsingonlyWhenChanged")]
        [UFGroup("GBIsUsing")]
        [SerializeField]
        [HideInInspector]
        protected bool _GBIsUsingOnlyWhenChanged;
        [FormerlySerializedAs("_GCIsUsingonlyWhenChanged")]
        [UFGroup("GCIsUsing")]
        [SerializeField]
        [HideInInspector]
        protected bool _GCIsUsingOnlyWhenChanged;
        [FormerlySerializedAs("_GBUsingRemainTimeonlyWhenChanged")]
        [UFGroup("GBUsingRemainTime")]
        [SerializeField]
        [HideInInspector]
        protected bool _GBUsingRemainTimeOnlyWhenChanged;
        [FormerlySerializedAs("_GCUsingRemainTimeonlyWhenChanged")]
        [UFGroup("GCUsingRemainTime")]
        [SerializeField]
        [HideInInspector]
        protected bool _GCUsingRemainTimeOnlyWhenChanged;
        [FormerlySerializedAs("_GBoxOpenRemainTimeonlyWhenChanged")]
        [UFGroup("GBoxOpenRemainTime")]
        [SerializeField]
        [HideInInspector]
        protected bool _GBoxOpenRemainTimeOnlyWhenChanged;
        [FormerlySerializedAs("_GBoxIsOpeningonlyWhenChanged")]
        [UFGroup("GBoxIsOpening")]
        [SerializeField]
        [HideInInspector]
        protected bool _GBoxIsOpeningOnlyWhenChanged;
        [FormerlySerializedAs("_GBoxCountonlyWhenChanged")]
        [UFGroup("GBoxCount")]
        [SerializeField]
        [HideInInspector]
        protected bool _GBoxCountOnlyWhenChanged;
        /// <summary>
        /// Parent and ViewFirst flag for the open-box item collection, used the same way as the
        /// skin pair.
        /// </summary>
        [FormerlySerializedAs("_OpenBoxItemCollectionparent")]
        [UFGroup("OpenBoxItemCollection")]
        [SerializeField]
        [HideInInspector]
        protected Transform _OpenBoxItemCollectionParent;
        [FormerlySerializedAs("_OpenBoxItemCollectionviewFirst")]
        [UFGroup("OpenBoxItemCollection")]
        [SerializeField]
        [HideInInspector]
        protected bool _OpenBoxItemCollectionViewFirst;
        [FormerlySerializedAs("_CanUseGAonlyWhenChanged")]
        [UFGroup("CanUseGA")]
        [SerializeField]
        [HideInInspector]
        protected bool _CanUseGAOnlyWhenChanged;
        [FormerlySerializedAs("_CanUseGBonlyWhenChanged")]
        [UFGroup("CanUseGB")]
        [SerializeField]
        [HideInInspector]
        protected bool _CanUseGBOnlyWhenChanged;
        [FormerlySerializedAs("_CanUseGConlyWhenChanged")]
        [UFGroup("CanUseGC")]
        [SerializeField]
        [HideInInspector]
        protected bool _CanUseGCOnlyWhenChanged;
        /// <summary>
        /// Each _Bind switch defaults to true and gates exactly one registration in Bind. Turning
        /// one off means that property, collection or command is never subscribed, and its callback
        /// below is never called by this view. These switches have no SerializeField, but as public
        /// fields Unity still serializes them.
        /// </summary>
        [UFToggleGroup("IsCompounding")]
        [HideInInspector]
        public bool _BindIsCompounding = true;
        [UFToggleGroup("GAType")]
        [HideInInspector]
        public bool _BindGAType = true;
        [UFToggleGroup("GBType")]
        [HideInInspector]
        public bool _BindGBType = true;
        [UFToggleGroup("GCType")]
        [HideInInspector]
        public bool _BindGCType = true;
        [UFToggleGroup("PlayerID")]
        [HideInInspector]
        public bool _BindPlayerID = true;
        [UFToggleGroup("PlayerLevel")]
        [HideInInspector]
        public bool _BindPlayerLevel = true;
        [UFToggleGroup("GACount")]
        [HideInInspector]
        public bool _BindGACount = true;
        [UFToggleGroup("GBCount")]
        [HideInInspector]
        public bool _BindGBCount = true;
        [UFToggleGroup("GCCount")]
        [HideInInspector]
        public bool _BindGCCount = true;
        [UFToggleGroup("SkinItemCollection")]
        [HideInInspector]
        public bool _BindSkinItemCollection = true;
        [UFToggleGroup("SkillItemCollection")]
        [HideInInspector]
        public bool _BindSkillItemCollection = true;
        [UFToggleGroup("GBIsUsing")]
        [HideInInspector]
        public bool _BindGBIsUsing = true;
        [UFToggleGroup("GCIsUsing")]
        [HideInInspector]
        public bool _BindGCIsUsing = true;
        [UFToggleGroup("GBUsingRemainTime")]
        [HideInInspector]
        public bool _BindGBUsingRemainTime = true;
        [UFToggleGroup("GCUsingRemainTime")]
        [HideInInspector]
        public bool _BindGCUsingRemainTime = true;
        [UFToggleGroup("GBoxIsOpening")]
        [HideInInspector]
        public bool _BindGBoxIsOpening = true;
        [UFToggleGroup("GBoxOpenRemainTime")]
        [HideInInspector]
        public bool _BindGBoxOpenRemainTime = true;
        [UFToggleGroup("GBoxCount")]
        [HideInInspector]
        public bool _BindGBoxCount = true;
        [UFToggleGroup("OpenBoxItemCollection")]
        [HideInInspector]
        public bool _BindOpenBoxItemCollection = true;
        /// <summary>
        /// The two effect switches have no OnlyWhenChanged partner because they gate
        /// command-executed bindings rather than property bindings.
        /// </summary>
        [UFToggleGroup("ShowUseHeartEffect")]
        [HideInInspector]
        public bool _BindShowUseHeartEffect = true;
        [UFToggleGroup("ShowUseTowerEffect")]
        [HideInInspector]
        public bool _BindShowUseTowerEffect = true;
        [UFToggleGroup("CanUseGA")]
        [HideInInspector]
        public bool _BindCanUseGA = true;
        [UFToggleGroup("CanUseGB")]
        [HideInInspector]
        public bool _BindCanUseGB = true;
        [UFToggleGroup("CanUseGC")]
        [HideInInspector]
        public bool _BindCanUseGC = true;

        /// <summary>
        /// Returns the base identifier unchanged; it is kept as an override point for subclasses.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        /// <summary>
        /// Reports RoleScreenViewModel as this view's model type. Both InitializeViewModel and the
        /// RoleScreen accessor cast to this type, so the three must agree.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(RoleScreenViewModel);
            }
        }
        /// <summary>
        /// Hard cast of ViewModelObject. It throws InvalidCastException when a model of another
        /// type is attached and yields null when none is. Bind, and every Execute method,
        /// dereference it, so they need a RoleScreenViewModel to be present.
        /// </summary>
        public RoleScreenViewModel RoleScreen
        {
            get
            {
                return ((RoleScreenViewModel)(ViewModelObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model)
        {
            // The base class initializes its share of the model first. The lines below then touch
            // only RoleScreenViewModel members.
            base.InitializeViewModel(model);
            // A direct cast, so a model of the wrong type fails here with an exception instead of
            // skipping the assignments.
            var vm = ((RoleScreenViewModel)(model));
            vm.IsCompounding = this._IsCompounding;
            // The null check avoids calling FetchViewModel on an unassigned reference. The as cast
            // turns a model of an unexpected type into null rather than throwing; for example, a
            // referenced view whose model is not a CompoundAItemViewModel leaves AViewModel null.
            vm.AViewModel = _AViewModel != null ? _AViewModel.FetchViewModel() as CompoundAItemViewModel : null;
            vm.BViewModel = _BViewModel != null ? _BViewModel.FetchViewModel() as CompoundBItemViewModel : null;
            vm.CViewModel = _CViewModel != null ? _CViewModel.FetchViewModel() as CompoundCItemViewModel : null;
            // From here on each value is copied as set in the inspector. For example, with
            // _GBoxCount at 3 the model starts with GBoxCount 3, and with _CanUseGA left false the
            // model starts with CanUseGA false.
            vm.GAType = this._GAType;
            vm.GBType = this._GBType;
            vm.GCType = this._GCType;
            vm.SelectSkill = this._SelectSkill;
            vm.PlayerID = this._PlayerID;
            vm.PlayerLevel = this._PlayerLevel;
            vm.GACount = this._GACount;
            vm.GBCount = this._GBCount;
            vm.GCCount = this._GCCount;
            vm.SelectSkin = this._SelectSkin;
            vm.GBIsUsing = this._GBIsUsing;
            vm.GCIsUsing = this._GCIsUsing;
            vm.GBUsingRemainTime = this._GBUsingRemainTime;
            vm.GCUsingRemainTime = this._GCUsingRemainTime;
            vm.GBoxOpenRemainTime = this._GBoxOpenRemainTime;
            vm.GBoxIsOpening = this._GBoxIsOpening;
            vm.GBoxCount = this._GBoxCount;
            vm.CurrentIsOpeningIndex = this._CurrentIsOpeningIndex;
            vm.GATipTextShow = this._GATipTextShow;
            vm.GBTipTextShow = this._GBTipTextShow;
            vm.GCTipTextShow = this._GCTipTextShow;
            vm.CanUseGA = this._CanUseGA;
            vm.CanUseGB = this._CanUseGB;
            vm.CanUseGC = this._CanUseGC;
        }
        public override void Bind()
        {
            // Base bindings are registered before the role-screen ones.
            base.Bind();
            // Routes changes of IsCompounding to IsCompoundingChanged, passing the matching
            // OnlyWhenChanged flag. RoleScreen is only read when the switch is on, so a disabled
            // switch skips the model access entirely. Each BindProperty line below follows this
            // pattern for its own property and callback.
            if (_BindIsCompounding) ViewBindings.BindProperty(this, RoleScreen.IsCompoundingProperty, IsCompoundingChanged, _IsCompoundingOnlyWhenChanged);
            if (_BindGAType) ViewBindings.BindProperty(this, RoleScreen.GATypeProperty, GATypeChanged, _GATypeOnlyWhenChanged);
            if (_BindGBType) ViewBindings.BindProperty(this, RoleScreen.GBTypeProperty, GBTypeChanged, _GBTypeOnlyWhenChanged);
            if (_BindGCType) ViewBindings.BindProperty(this, RoleScreen.GCTypeProperty, GCTypeChanged, _GCTypeOnlyWhenChanged);
            if (_BindPlayerID) ViewBindings.BindProperty(this, RoleScreen.PlayerIDProperty, PlayerIDChanged, _PlayerIDOnlyWhenChanged);
            if (_BindPlayerLevel) ViewBindings.BindProperty(this, RoleScreen.PlayerLevelProperty, PlayerLevelChanged, _PlayerLevelOnlyWhenChanged);
            if (_BindGACount) ViewBindings.BindProperty(this, RoleScreen.GACountProperty, GACountChanged, _GACountOnlyWhenChanged);
            if (_BindGBCount) ViewBindings.BindProperty(this, RoleScreen.GBCountProperty, GBCountChanged, _GBCountOnlyWhenChanged);
            if (_BindGCCount) ViewBindings.BindProperty(this, RoleScreen.GCCountProperty, GCCountChanged, _GCCountOnlyWhenChanged);
            // Binds the SnailSkinItemViewModel collection. Views are created through
            // SkinItemCollectionCreateView, and each created or removed view is reported to the
            // Added or Removed hook, under the inspector-assigned parent with its ViewFirst flag.
            if (_BindSkinItemCollection) ViewBindings.BindToViewCollection<SnailSkinItemViewModel>(this, RoleScreen.SkinItemCollection, SkinItemCollectionCreateView, SkinItemCollectionAdded, SkinItemCollectionRemoved, _SkinItemCollectionParent, _SkinItemCollectionViewFirst);
            // Same collection pattern, but this collection is typed by string, while the skin and
            // open-box collections hold view models.
            if (_BindSkillItemCollection) ViewBindings.BindToViewCollection<string>(this, RoleScreen.SkillItemCollection, SkillItemCollectionCreateView, SkillItemCollectionAdded, SkillItemCollectionRemoved, _SkillItemCollectionParent, _SkillItemCollectionViewFirst);
            if (_BindGBIsUsing) ViewBindings.BindProperty(this, RoleScreen.GBIsUsingProperty, GBIsUsingChanged, _GBIsUsingOnlyWhenChanged);
            if (_BindGCIsUsing) ViewBindings.BindProperty(this, RoleScreen.GCIsUsingProperty, GCIsUsingChanged, _GCIsUsingOnlyWhenChanged);
            if (_BindGBUsingRemainTime) ViewBindings.BindProperty(this, RoleScreen.GBUsingRemainTimeProperty, GBUsingRemainTimeChanged, _GBUsingRemainTimeOnlyWhenChanged);
            if (_BindGCUsingRemainTime) ViewBindings.BindProperty(this, RoleScreen.GCUsingRemainTimeProperty, GCUsingRemainTimeChanged, _GCUsingRemainTimeOnlyWhenChanged);
            if (_BindGBoxIsOpening) ViewBindings.BindProperty(this, RoleScreen.GBoxIsOpeningProperty, GBoxIsOpeningChanged, _GBoxIsOpeningOnlyWhenChanged);
            if (_BindGBoxOpenRemainTime) ViewBindings.BindProperty(this, RoleScreen.GBoxOpenRemainTimeProperty, GBoxOpenRemainTimeChanged, _GBoxOpenRemainTimeOnlyWhenChanged);
            if (_BindGBoxCount) ViewBindings.BindProperty(this, RoleScreen.GBoxCountProperty, GBoxCountChanged, _GBoxCountOnlyWhenChanged);
            // Binds the OpenBoxItemViewModel collection with its own create, add and remove
            // callbacks, parent transform and ViewFirst flag.
            if (_BindOpenBoxItemCollection) ViewBindings.BindToViewCollection<OpenBoxItemViewModel>(this, RoleScreen.OpenBoxItemCollection, OpenBoxItemCollectionCreateView, OpenBoxItemCollectionAdded, OpenBoxItemCollectionRemoved, _OpenBoxItemCollectionParent, _OpenBoxItemCollectionViewFirst);
            // Unlike the property bindings, this fires ShowUseHeartEffectExecuted when the model's
            // ShowUseHeartEffect command executes, and hands over the command object.
            if (_BindShowUseHeartEffect) ViewBindings.BindCommandExecuted<ShowUseHeartEffectCommand>(this, RoleScreen.ShowUseHeartEffect, ShowUseHeartEffectExecuted);
            // Same command-executed binding for ShowUseTowerEffect.
            if (_BindShowUseTowerEffect) ViewBindings.BindCommandExecuted<ShowUseTowerEffectCommand>(this, RoleScreen.ShowUseTowerEffect, ShowUseTowerEffectExecuted);
            // The three CanUse bindings follow the BindProperty pattern, each with its own switch
            // and OnlyWhenChanged flag.
            if (_BindCanUseGA) ViewBindings.BindProperty(this, RoleScreen.CanUseGAProperty, CanUseGAChanged, _CanUseGAOnlyWhenChanged);
            if (_BindCanUseGB) ViewBindings.BindProperty(this, RoleScreen.CanUseGBProperty, CanUseGBChanged, _CanUseGBOnlyWhenChanged);
            if (_BindCanUseGC) ViewBindings.BindProperty(this, RoleScreen.CanUseGCProperty, CanUseGCChanged, _CanUseGCOnlyWhenChanged);
        }
        /// <summary>
        /// Empty hook that receives the new IsCompounding value as arg1. Every Changed method below
        /// works the same way for its property, so overriding it is the only way to react.
        /// </summary>
        public virtual void IsCompoundingChanged(bool arg1)
        {
        }
        public virtual void GATypeChanged(int arg1)
        {
        }
        public virtual void GBTypeChanged(int arg1)
        {
        }
        public virtual void GCTypeChanged(int arg1)
        {
        }
        public virtual void PlayerIDChanged(string arg1)
        {
        }
        public virtual void PlayerLevelChanged(int arg1)
        {
        }
        public virtual void GACountChanged(int arg1)
        {
        }
        public virtual void GBCountChanged(int arg1)
        {
        }
        public virtual void GCCountChanged(int arg1)
        {
        }
        /// <summary>
        /// Default creation passes the item's view model to InstantiateView. Override this to
        /// control which view is built for a skin entry.
        /// </summary>
        public virtual ViewBase SkinItemCollectionCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        /// <summary>
        /// Called with each view the skin collection binding adds; empty by default.
        /// </summary>
        public virtual void SkinItemCollectionAdded(ViewBase view)
        {
        }
        /// <summary>
        /// Called with each view the skin collection binding removes; empty by default.
        /// </summary>
        public virtual void SkinItemCollectionRemoved(ViewBase view)
        {
        }
        /// <summary>
        /// Default creation for skill entries, also through InstantiateView.
        /// </summary>
        public virtual ViewBase SkillItemCollectionCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        public virtual void SkillItemCollectionAdded(ViewBase view)
        {
        }
        public virtual void SkillItemCollectionRemoved(ViewBase view)
        {
        }
        public virtual void GBIsUsingChanged(bool arg1)
        {
        }
        public virtual void GCIsUsingChanged(bool arg1)
        {
        }
        public virtual void GBUsingRemainTimeChanged(int arg1)
        {
        }
        public virtual void GCUsingRemainTimeChanged(int arg1)
        {
        }
        public virtual void GBoxIsOpeningChanged(bool arg1)
        {
        }
        /// <summary>
        /// Receives the remaining time as a plain int; this class does no unit conversion or
        /// countdown of its own.
        /// </summary>
        public virtual void GBoxOpenRemainTimeChanged(int arg1)
        {
        }
        public virtual void GBoxCountChanged(int arg1)
        {
        }
        /// <summary>
        /// Default creation for open-box entries, also through InstantiateView.
        /// </summary>
        public virtual ViewBase OpenBoxItemCollectionCreateView(ViewModel viewModel)
        {
            return InstantiateView(viewModel);
        }
        public virtual void OpenBoxItemCollectionAdded(ViewBase view)
        {
        }
        public virtual void OpenBoxItemCollectionRemoved(ViewBase view)
        {
        }
        /// <summary>
        /// Receives the executed command, including its Sender, when the heart effect binding
        /// fires.
        /// </summary>
        public virtual void ShowUseHeartEffectExecuted(ShowUseHeartEffectCommand command)
        {
        }
        /// <summary>
        /// Receives the executed command when the tower effect binding fires.
        /// </summary>
        public virtual void ShowUseTowerEffectExecuted(ShowUseTowerEffectCommand command)
        {
        }
        /// <summary>
        /// Receives the new CanUseGA value as arg1.
        /// </summary>
        public virtual void CanUseGAChanged(bool arg1)
        {
        }
        public virtual void CanUseGBChanged(bool arg1)
        {
        }
        public virtual void CanUseGCChanged(bool arg1)
        {
        }
        /// <summary>
        /// Builds a fresh command with Sender set to this view's model and pushes it into the
        /// model's InitRoleScreenCmd stream with OnNext. The parameterless Execute methods below
        /// repeat this for their own streams.
        /// </summary>
        public virtual void ExecuteInitRoleScreenCmd()
        {
            RoleScreen.InitRoleScreenCmd.OnNext(new InitRoleScreenCmdCommand() { Sender = RoleScreen });
        }
        /// <summary>
        /// Parameterless form: a new StartOpenBoxCmdCommand pushed into StartOpenBoxCmd.
        /// </summary>
        public virtual void ExecuteStartOpenBoxCmd()
        {
            RoleScreen.StartOpenBoxCmd.OnNext(new StartOpenBoxCmdCommand() { Sender = RoleScreen });
        }
        /// <summary>
        /// Parameterless form for the ColletBoxCmd stream.
        /// </summary>
        public virtual void ExecuteColletBoxCmd()
        {
            RoleScreen.ColletBoxCmd.OnNext(new ColletBoxCmdCommand() { Sender = RoleScreen });
        }
        /// <summary>
        /// Parameterless form for the PayForCollectBoxCmd stream.
        /// </summary>
        public virtual void ExecutePayForCollectBoxCmd()
        {
            RoleScreen.PayForCollectBoxCmd.OnNext(new PayForCollectBoxCmdCommand() { Sender = RoleScreen });
        }
        /// <summary>
        /// Parameterless form for the RefreshBox stream.
        /// </summary>
        public virtual void ExecuteRefreshBox()
        {
            RoleScreen.RefreshBox.OnNext(new RefreshBoxCommand() { Sender = RoleScreen });
        }
        /// <summary>
        /// Sending through this stream is also what triggers ShowUseHeartEffectExecuted, if that
        /// binding is on.
        /// </summary>
        public virtual void ExecuteShowUseHeartEffect()
        {
            RoleScreen.ShowUseHeartEffect.OnNext(new ShowUseHeartEffectCommand() { Sender = RoleScreen });
        }
        /// <summary>
        /// Sending through this stream is also what triggers ShowUseTowerEffectExecuted, if that
        /// binding is on.
        /// </summary>
        public virtual void ExecuteShowUseTowerEffect()
        {
            RoleScreen.ShowUseTowerEffect.OnNext(new ShowUseTowerEffectCommand() { Sender = RoleScreen });
        }
        /// <summary>
        /// Takes a prepared command. Sender is overwritten with RoleScreen before OnNext, so any
        /// sender the caller set is replaced; other fields on the command pass through untouched.
        /// </summary>
        public virtual void ExecuteInitRoleScreenCmd(InitRoleScreenCmdCommand command)
        {
            command.Sender = RoleScreen;
            RoleScreen.InitRoleScreenCmd.OnNext(command);
        }
        /// <summary>
        /// UsePropCmd has only this command form and the int form at the end, with no parameterless
        /// one, because its command carries an Argument.
        /// </summary>
        public virtual void ExecuteUsePropCmd(UsePropCmdCommand command)
        {
            command.Sender = RoleScreen;
            RoleScreen.UsePropCmd.OnNext(command);
        }
        /// <summary>
        /// Same overwrite-then-send pattern as the other command overloads, for StartOpenBoxCmd.
        /// </summary>
        public virtual void ExecuteStartOpenBoxCmd(StartOpenBoxCmdCommand command)
        {
            command.Sender = RoleScreen;
            RoleScreen.StartOpenBoxCmd.OnNext(command);
        }
        /// <summary>
        /// Same overwrite-then-send pattern for ColletBoxCmd.
        /// </summary>
        public virtual void ExecuteColletBoxCmd(ColletBoxCmdCommand command)
        {
            command.Sender = RoleScreen;
            RoleScreen.ColletBoxCmd.OnNext(command);
        }
        /// <summary>
        /// Same overwrite-then-send pattern for PayForCollectBoxCmd.
        /// </summary>
        public virtual void ExecutePayForCollectBoxCmd(PayForCollectBoxCmdCommand command)
        {
            command.Sender = RoleScreen;
            RoleScreen.PayForCollectBoxCmd.OnNext(command);
        }
        /// <summary>
        /// Same overwrite-then-send pattern for RefreshBox.
        /// </summary>
        public virtual void ExecuteRefreshBox(RefreshBoxCommand command)
        {
            command.Sender = RoleScreen;
            RoleScreen.RefreshBox.OnNext(command);
        }
        /// <summary>
        /// Same overwrite-then-send pattern; a command passed here also reaches
        /// ShowUseHeartEffectExecuted through the command binding.
        /// </summary>
        public virtual void ExecuteShowUseHeartEffect(ShowUseHeartEffectCommand command)
        {
            command.Sender = RoleScreen;
            RoleScreen.ShowUseHeartEffect.OnNext(command);
        }
        /// <summary>
        /// Same overwrite-then-send pattern for ShowUseTowerEffect.
        /// </summary>
        public virtual void ExecuteShowUseTowerEffect(ShowUseTowerEffectCommand command)
        {
            command.Sender = RoleScreen;
            RoleScreen.ShowUseTowerEffect.OnNext(command);
        }
        /// <summary>
        /// Wraps the int in a new command. For example, ExecuteUsePropCmd(2) sends a
        /// UsePropCmdCommand with Argument 2 and Sender RoleScreen into UsePropCmd.
        /// </summary>
        public virtual void ExecuteUsePropCmd(int arg)
        {
            RoleScreen.UsePropCmd.OnNext(new UsePropCmdCommand() { Sender = RoleScreen, Argument = arg });
        }
    }
}
