/*
 * The base view for the main screen. Bind attaches one handler per MainScreenViewModel property,
 * one per command and three callbacks for TaskInfoCollection, each only when its _Bind toggle is
 * true. Every property and command handler is empty and virtual, so a subclass overrides the ones
 * it needs; of the binding callbacks, only TaskInfoCollectionCreateView has a body. The
 * OnlyWhenChanged flags, the collection parent and the view-first flag are serialized, hidden from
 * the default inspector and passed straight to ViewBindings. FormerlySerializedAs still loads
 * values saved under the older spellings of these field names.
 */
using System;
using uFrame.Attributes;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using RenleDor.AEX;
using UniRx;
namespace RenleDor.AEX {
    public class MainScreenViewBase : MenuCommonScreenView {
        
        /// <summary>
        /// The parent transform passed to BindToViewCollection for TaskInfoCollection's views.
        /// Values saved as _TaskInfoCollectionparent still load.
        /// </summary>
        [FormerlySerializedAs("_TaskInfoCollectionparent")]
        [UFGroup("TaskInfoCollection")]
        [SerializeField]
        [HideInInspector()]
        protected Transform _TaskInfoCollectionParent;
        
        /// <summary>
        /// Passed as BindToViewCollection's last argument. It is false unless set in the scene
        /// data.
        /// </summary>
        [FormerlySerializedAs("_TaskInfoCollectionviewFirst")]
        [UFGroup("TaskInfoCollection")]
        [SerializeField]
        [HideInInspector()]
        protected bool _TaskInfoCollectionViewFirst;
        
        /// <summary>
        /// True by default. When false, Bind attaches none of the three TaskInfoCollection
        /// callbacks.
        /// </summary>
        [UFToggleGroup("TaskInfoCollection")]
        [HideInInspector()]
        public bool _BindTaskInfoCollection = true;
        
        /// <summary>
        /// False unless set in the scene data. The old key _CDonlyWhenChanged still loads into it.
        /// </summary>
        [FormerlySerializedAs("_CDonlyWhenChanged")]
        [UFGroup("CD")]
        [SerializeField]
        [HideInInspector()]
        protected bool _CDOnlyWhenChanged;
        
        /// <summary>
        /// When cleared, Bind leaves CDProperty unbound, so CDChanged is not attached.
        /// </summary>
        [UFToggleGroup("CD")]
        [HideInInspector()]
        public bool _BindCD = true;
        
        /// <summary>
        /// Passed to BindProperty alongside CPChanged. The old key _CPonlyWhenChanged still loads.
        /// </summary>
        [FormerlySerializedAs("_CPonlyWhenChanged")]
        [UFGroup("CP")]
        [SerializeField]
        [HideInInspector()]
        protected bool _CPOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind skips CPProperty.
        /// </summary>
        [UFToggleGroup("CP")]
        [HideInInspector()]
        public bool _BindCP = true;
        
        /// <summary>
        /// The changed-only flag for the int LineLevel binding.
        /// </summary>
        [FormerlySerializedAs("_LineLevelonlyWhenChanged")]
        [UFGroup("LineLevel")]
        [SerializeField]
        [HideInInspector()]
        protected bool _LineLevelOnlyWhenChanged;
        
        /// <summary>
        /// When off, LineLevelChanged stays unattached.
        /// </summary>
        [UFToggleGroup("LineLevel")]
        [HideInInspector()]
        public bool _BindLineLevel = true;
        
        /// <summary>
        /// The last BindProperty argument for TotalExpProperty.
        /// </summary>
        [FormerlySerializedAs("_TotalExponlyWhenChanged")]
        [UFGroup("TotalExp")]
        [SerializeField]
        [HideInInspector()]
        protected bool _TotalExpOnlyWhenChanged;
        
        /// <summary>
        /// Gates the TotalExp binding in Bind.
        /// </summary>
        [UFToggleGroup("TotalExp")]
        [HideInInspector()]
        public bool _BindTotalExp = true;
        
        /// <summary>
        /// The flag for the binding whose handler receives a UserCommonInfo object.
        /// </summary>
        [FormerlySerializedAs("_UserCommonInfoonlyWhenChanged")]
        [UFGroup("UserCommonInfo")]
        [SerializeField]
        [HideInInspector()]
        protected bool _UserCommonInfoOnlyWhenChanged;
        
        /// <summary>
        /// When false, UserCommonInfoChanged is not attached.
        /// </summary>
        [UFToggleGroup("UserCommonInfo")]
        [HideInInspector()]
        public bool _BindUserCommonInfo = true;
        
        /// <summary>
        /// The flag for the string-valued GUIAnimationFlag binding.
        /// </summary>
        [FormerlySerializedAs("_GUIAnimationFlagonlyWhenChanged")]
        [UFGroup("GUIAnimationFlag")]
        [SerializeField]
        [HideInInspector()]
        protected bool _GUIAnimationFlagOnlyWhenChanged;
        
        /// <summary>
        /// Gates the GUIAnimationFlag binding.
        /// </summary>
        [UFToggleGroup("GUIAnimationFlag")]
        [HideInInspector()]
        public bool _BindGUIAnimationFlag = true;
        
        /// <summary>
        /// The name's spelling must match both the view model property and the old serialized key,
        /// so keep it as it is.
        /// </summary>
        [FormerlySerializedAs("_HaveNewAchievementComlpleteonlyWhenChanged")]
        [UFGroup("HaveNewAchievementComlplete")]
        [SerializeField]
        [HideInInspector()]
        protected bool _HaveNewAchievementComlpleteOnlyWhenChanged;
        
        /// <summary>
        /// Gates the bool HaveNewAchievementComlplete binding.
        /// </summary>
        [UFToggleGroup("HaveNewAchievementComlplete")]
        [HideInInspector()]
        public bool _BindHaveNewAchievementComlplete = true;
        
        /// <summary>
        /// The flag for the int UseGCRemainTime binding.
        /// </summary>
        [FormerlySerializedAs("_UseGCRemainTimeonlyWhenChanged")]
        [UFGroup("UseGCRemainTime")]
        [SerializeField]
        [HideInInspector()]
        protected bool _UseGCRemainTimeOnlyWhenChanged;
        
        /// <summary>
        /// When false, UseGCRemainTimeChanged is not attached.
        /// </summary>
        [UFToggleGroup("UseGCRemainTime")]
        [HideInInspector()]
        public bool _BindUseGCRemainTime = true;
        
        /// <summary>
        /// The flag for the bool IsUsingGBProp binding.
        /// </summary>
        [FormerlySerializedAs("_IsUsingGBProponlyWhenChanged")]
        [UFGroup("IsUsingGBProp")]
        [SerializeField]
        [HideInInspector()]
        protected bool _IsUsingGBPropOnlyWhenChanged;
        
        /// <summary>
        /// Gates IsUsingGBPropChanged.
        /// </summary>
        [UFToggleGroup("IsUsingGBProp")]
        [HideInInspector()]
        public bool _BindIsUsingGBProp = true;
        
        /// <summary>
        /// The flag for the bool IsUsingGCProp binding.
        /// </summary>
        [FormerlySerializedAs("_IsUsingGCProponlyWhenChanged")]
        [UFGroup("IsUsingGCProp")]
        [SerializeField]
        [HideInInspector()]
        protected bool _IsUsingGCPropOnlyWhenChanged;
        
        /// <summary>
        /// Gates IsUsingGCPropChanged.
        /// </summary>
        [UFToggleGroup("IsUsingGCProp")]
        [HideInInspector()]
        public bool _BindIsUsingGCProp = true;
        
        /// <summary>
        /// The flag for the int GACount binding.
        /// </summary>
        [FormerlySerializedAs("_GACountonlyWhenChanged")]
        [UFGroup("GACount")]
        [SerializeField]
        [HideInInspector()]
        protected bool _GACountOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind leaves GACountProperty unbound.
        /// </summary>
        [UFToggleGroup("GACount")]
        [HideInInspector()]
        public bool _BindGACount = true;
        
        /// <summary>
        /// The flag for the int GBCount binding.
        /// </summary>
        [FormerlySerializedAs("_GBCountonlyWhenChanged")]
        [UFGroup("GBCount")]
        [SerializeField]
        [HideInInspector()]
        protected bool _GBCountOnlyWhenChanged;
        
        /// <summary>
        /// Gates GBCountChanged.
        /// </summary>
        [UFToggleGroup("GBCount")]
        [HideInInspector()]
        public bool _BindGBCount = true;
        
        /// <summary>
        /// The flag for the int GBoxCount binding.
        /// </summary>
        [FormerlySerializedAs("_GBoxCountonlyWhenChanged")]
        [UFGroup("GBoxCount")]
        [SerializeField]
        [HideInInspector()]
        protected bool _GBoxCountOnlyWhenChanged;
        
        /// <summary>
        /// Gates GBoxCountChanged.
        /// </summary>
        [UFToggleGroup("GBoxCount")]
        [HideInInspector()]
        public bool _BindGBoxCount = true;
        
        /// <summary>
        /// The flag for the int GCCount binding.
        /// </summary>
        [FormerlySerializedAs("_GCCountonlyWhenChanged")]
        [UFGroup("GCCount")]
        [SerializeField]
        [HideInInspector()]
        protected bool _GCCountOnlyWhenChanged;
        
        /// <summary>
        /// Gates GCCountChanged.
        /// </summary>
        [UFToggleGroup("GCCount")]
        [HideInInspector()]
        public bool _BindGCCount = true;
        
        /// <summary>
        /// The flag for the int TaskRemainTime binding.
        /// </summary>
        [FormerlySerializedAs("_TaskRemainTimeonlyWhenChanged")]
        [UFGroup("TaskRemainTime")]
        [SerializeField]
        [HideInInspector()]
        protected bool _TaskRemainTimeOnlyWhenChanged;
        
        /// <summary>
        /// When false, TaskRemainTimeChanged is not attached.
        /// </summary>
        [UFToggleGroup("TaskRemainTime")]
        [HideInInspector()]
        public bool _BindTaskRemainTime = true;
        
        /// <summary>
        /// The flag for the int UseGCRemainCount binding.
        /// </summary>
        [FormerlySerializedAs("_UseGCRemainCountonlyWhenChanged")]
        [UFGroup("UseGCRemainCount")]
        [SerializeField]
        [HideInInspector()]
        protected bool _UseGCRemainCountOnlyWhenChanged;
        
        /// <summary>
        /// Gates UseGCRemainCountChanged.
        /// </summary>
        [UFToggleGroup("UseGCRemainCount")]
        [HideInInspector()]
        public bool _BindUseGCRemainCount = true;
        
        /// <summary>
        /// The flag for the bool AdsButtonActive binding.
        /// </summary>
        [FormerlySerializedAs("_AdsButtonActiveonlyWhenChanged")]
        [UFGroup("AdsButtonActive")]
        [SerializeField]
        [HideInInspector()]
        protected bool _AdsButtonActiveOnlyWhenChanged;
        
        /// <summary>
        /// Gates AdsButtonActiveChanged.
        /// </summary>
        [UFToggleGroup("AdsButtonActive")]
        [HideInInspector()]
        public bool _BindAdsButtonActive = true;
        
        /// <summary>
        /// The flag for the binding that delivers an InfoContentState value.
        /// </summary>
        [FormerlySerializedAs("_InfoContentStateonlyWhenChanged")]
        [UFGroup("InfoContentState")]
        [SerializeField]
        [HideInInspector()]
        protected bool _InfoContentStateOnlyWhenChanged;
        
        /// <summary>
        /// Gates InfoContentStateChanged.
        /// </summary>
        [UFToggleGroup("InfoContentState")]
        [HideInInspector()]
        public bool _BindInfoContentState = true;
        
        /// <summary>
        /// The flag for the binding that delivers a GiftAndAdsLayout value.
        /// </summary>
        [FormerlySerializedAs("_GiftAndAdsButtonLayoutonlyWhenChanged")]
        [UFGroup("GiftAndAdsButtonLayout")]
        [SerializeField]
        [HideInInspector()]
        protected bool _GiftAndAdsButtonLayoutOnlyWhenChanged;
        
        /// <summary>
        /// Gates GiftAndAdsButtonLayoutChanged.
        /// </summary>
        [UFToggleGroup("GiftAndAdsButtonLayout")]
        [HideInInspector()]
        public bool _BindGiftAndAdsButtonLayout = true;
        
        /// <summary>
        /// The flag for the bool HaveGiftBox binding.
        /// </summary>
        [FormerlySerializedAs("_HaveGiftBoxonlyWhenChanged")]
        [UFGroup("HaveGiftBox")]
        [SerializeField]
        [HideInInspector()]
        protected bool _HaveGiftBoxOnlyWhenChanged;
        
        /// <summary>
        /// Gates HaveGiftBoxChanged.
        /// </summary>
        [UFToggleGroup("HaveGiftBox")]
        [HideInInspector()]
        public bool _BindHaveGiftBox = true;
        
        /// <summary>
        /// The flag for the bool LevelInfoAnimSwitcher binding.
        /// </summary>
        [FormerlySerializedAs("_LevelInfoAnimSwitcheronlyWhenChanged")]
        [UFGroup("LevelInfoAnimSwitcher")]
        [SerializeField]
        [HideInInspector()]
        protected bool _LevelInfoAnimSwitcherOnlyWhenChanged;
        
        /// <summary>
        /// Gates LevelInfoAnimSwitcherChanged.
        /// </summary>
        [UFToggleGroup("LevelInfoAnimSwitcher")]
        [HideInInspector()]
        public bool _BindLevelInfoAnimSwitcher = true;
        
        /// <summary>
        /// The flag for the bool TaskWaitContentActive binding.
        /// </summary>
        [FormerlySerializedAs("_TaskWaitContentActiveonlyWhenChanged")]
        [UFGroup("TaskWaitContentActive")]
        [SerializeField]
        [HideInInspector()]
        protected bool _TaskWaitContentActiveOnlyWhenChanged;
        
        /// <summary>
        /// Gates TaskWaitContentActiveChanged.
        /// </summary>
        [UFToggleGroup("TaskWaitContentActive")]
        [HideInInspector()]
        public bool _BindTaskWaitContentActive = true;
        
        /// <summary>
        /// The spelling "Progreess" must match the view model property and the old key, so keep it
        /// as it is.
        /// </summary>
        [FormerlySerializedAs("_TaskProgreessContentActiveonlyWhenChanged")]
        [UFGroup("TaskProgreessContentActive")]
        [SerializeField]
        [HideInInspector()]
        protected bool _TaskProgreessContentActiveOnlyWhenChanged;
        
        /// <summary>
        /// Gates TaskProgreessContentActiveChanged.
        /// </summary>
        [UFToggleGroup("TaskProgreessContentActive")]
        [HideInInspector()]
        public bool _BindTaskProgreessContentActive = true;
        
        /// <summary>
        /// The flag for the bool TaskCompleteContentActive binding.
        /// </summary>
        [FormerlySerializedAs("_TaskCompleteContentActiveonlyWhenChanged")]
        [UFGroup("TaskCompleteContentActive")]
        [SerializeField]
        [HideInInspector()]
        protected bool _TaskCompleteContentActiveOnlyWhenChanged;
        
        /// <summary>
        /// Gates TaskCompleteContentActiveChanged.
        /// </summary>
        [UFToggleGroup("TaskCompleteContentActive")]
        [HideInInspector()]
        public bool _BindTaskCompleteContentActive = true;
        
        /// <summary>
        /// The flag for the bool TaskCompleteShouldShow binding.
        /// </summary>
        [FormerlySerializedAs("_TaskCompleteShouldShowonlyWhenChanged")]
        [UFGroup("TaskCompleteShouldShow")]
        [SerializeField]
        [HideInInspector()]
        protected bool _TaskCompleteShouldShowOnlyWhenChanged;
        
        /// <summary>
        /// Gates TaskCompleteShouldShowChanged.
        /// </summary>
        [UFToggleGroup("TaskCompleteShouldShow")]
        [HideInInspector()]
        public bool _BindTaskCompleteShouldShow = true;
        
        /// <summary>
        /// The flag for the bool TaskTutorialClickProgressShow binding.
        /// </summary>
        [FormerlySerializedAs("_TaskTutorialClickProgressShowonlyWhenChanged")]
        [UFGroup("TaskTutorialClickProgressShow")]
        [SerializeField]
        [HideInInspector()]
        protected bool _TaskTutorialClickProgressShowOnlyWhenChanged;
        
        /// <summary>
        /// Gates TaskTutorialClickProgressShowChanged.
        /// </summary>
        [UFToggleGroup("TaskTutorialClickProgressShow")]
        [HideInInspector()]
        public bool _BindTaskTutorialClickProgressShow = true;
        
        /// <summary>
        /// The flag for the bool TaskTutorialClickAnchorShow binding.
        /// </summary>
        [FormerlySerializedAs("_TaskTutorialClickAnchorShowonlyWhenChanged")]
        [UFGroup("TaskTutorialClickAnchorShow")]
        [SerializeField]
        [HideInInspector()]
        protected bool _TaskTutorialClickAnchorShowOnlyWhenChanged;
        
        /// <summary>
        /// Gates TaskTutorialClickAnchorShowChanged.
        /// </summary>
        [UFToggleGroup("TaskTutorialClickAnchorShow")]
        [HideInInspector()]
        public bool _BindTaskTutorialClickAnchorShow = true;
        
        /// <summary>
        /// The flag for the bool TaskTutorialClickCompleteShow binding.
        /// </summary>
        [FormerlySerializedAs("_TaskTutorialClickCompleteShowonlyWhenChanged")]
        [UFGroup("TaskTutorialClickCompleteShow")]
        [SerializeField]
        [HideInInspector()]
        protected bool _TaskTutorialClickCompleteShowOnlyWhenChanged;
        
        /// <summary>
        /// Gates TaskTutorialClickCompleteShowChanged.
        /// </summary>
        [UFToggleGroup("TaskTutorialClickCompleteShow")]
        [HideInInspector()]
        public bool _BindTaskTutorialClickCompleteShow = true;
        
        /// <summary>
        /// The flag for the bool CanNamePlayer binding, the last property binding in Bind.
        /// </summary>
        [FormerlySerializedAs("_CanNamePlayeronlyWhenChanged")]
        [UFGroup("CanNamePlayer")]
        [SerializeField]
        [HideInInspector()]
        protected bool _CanNamePlayerOnlyWhenChanged;
        
        /// <summary>
        /// Gates CanNamePlayerChanged.
        /// </summary>
        [UFToggleGroup("CanNamePlayer")]
        [HideInInspector()]
        public bool _BindCanNamePlayer = true;
        
        /// <summary>
        /// Command toggles have no OnlyWhenChanged partner, because BindCommandExecuted takes only
        /// the view, the command and the handler.
        /// </summary>
        [UFToggleGroup("PlayUseCpAnimCmd")]
        [HideInInspector()]
        public bool _BindPlayUseCpAnimCmd = true;
        
        /// <summary>
        /// When false, ShowGetTaskAwardEffectExecuted is not attached.
        /// </summary>
        [UFToggleGroup("ShowGetTaskAwardEffect")]
        [HideInInspector()]
        public bool _BindShowGetTaskAwardEffect = true;
        
        /// <summary>
        /// When false, ShowGetWatchAdsAwardEffectExecuted is not attached.
        /// </summary>
        [UFToggleGroup("ShowGetWatchAdsAwardEffect")]
        [HideInInspector()]
        public bool _BindShowGetWatchAdsAwardEffect = true;
        
        /// <summary>
        /// When false, ShowCollectionTipEffectExecuted is not attached.
        /// </summary>
        [UFToggleGroup("ShowCollectionTipEffect")]
        [HideInInspector()]
        public bool _BindShowCollectionTipEffect = true;
        
        /// <summary>
        /// The spelling "Plyaer" must match the view model's command name, so keep it as it is.
        /// </summary>
        [UFToggleGroup("NamePlyaerCallBackCmd")]
        [HideInInspector()]
        public bool _BindNamePlyaerCallBackCmd = true;
        
        /// <summary>
        /// When false, RefreshLineLevelInfoCmdExecuted is not attached.
        /// </summary>
        [UFToggleGroup("RefreshLineLevelInfoCmd")]
        [HideInInspector()]
        public bool _BindRefreshLineLevelInfoCmd = true;
        
        /// <summary>
        /// When false, FreeDiamondCallBackCmdExecuted is not attached. This is the last command
        /// toggle.
        /// </summary>
        [UFToggleGroup("FreeDiamondCallBackCmd")]
        [HideInInspector()]
        public bool _BindFreeDiamondCallBackCmd = true;
        
        /// <summary>
        /// Returns the base identifier unchanged, so overriding it adds nothing yet.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Names the view model type this view expects. MainScreen's cast depends on the bound
        /// model being this type.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(MainScreenViewModel);
            }
        }
        
        public MainScreenViewModel MainScreen {
            get {
                // An explicit cast: a view model of another type throws InvalidCastException, and
                // a null ViewModelObject gives null. Bind's first property access then
                // dereferences that null.
                return ((MainScreenViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Adds nothing to the base initialization.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            // The base binding runs first. Then come the property bindings, then the command
            // bindings, and last the collection binding, each only if its toggle is set.
            base.Bind();
            if (this._BindCD) {
                // Attaches CDChanged to the int CDProperty, with _CDOnlyWhenChanged as the final
                // argument.
                ViewBindings.BindProperty(this, this.MainScreen.CDProperty, this.CDChanged, this._CDOnlyWhenChanged);
            }
            if (this._BindCP) {
                // Attaches CPChanged to CPProperty, with its own changed-only flag.
                ViewBindings.BindProperty(this, this.MainScreen.CPProperty, this.CPChanged, this._CPOnlyWhenChanged);
            }
            if (this._BindLineLevel) {
                // Attaches LineLevelChanged to the int LineLevelProperty.
                ViewBindings.BindProperty(this, this.MainScreen.LineLevelProperty, this.LineLevelChanged, this._LineLevelOnlyWhenChanged);
            }
            if (this._BindTotalExp) {
                // Attaches TotalExpChanged to the int TotalExpProperty.
                ViewBindings.BindProperty(this, this.MainScreen.TotalExpProperty, this.TotalExpChanged, this._TotalExpOnlyWhenChanged);
            }
            if (this._BindUserCommonInfo) {
                // Attaches UserCommonInfoChanged, which receives a UserCommonInfo object.
                ViewBindings.BindProperty(this, this.MainScreen.UserCommonInfoProperty, this.UserCommonInfoChanged, this._UserCommonInfoOnlyWhenChanged);
            }
            if (this._BindGUIAnimationFlag) {
                // Attaches the string handler GUIAnimationFlagChanged.
                ViewBindings.BindProperty(this, this.MainScreen.GUIAnimationFlagProperty, this.GUIAnimationFlagChanged, this._GUIAnimationFlagOnlyWhenChanged);
            }
            if (this._BindHaveNewAchievementComlplete) {
                // Attaches the bool handler HaveNewAchievementComlpleteChanged.
                ViewBindings.BindProperty(this, this.MainScreen.HaveNewAchievementComlpleteProperty, this.HaveNewAchievementComlpleteChanged, this._HaveNewAchievementComlpleteOnlyWhenChanged);
            }
            if (this._BindUseGCRemainTime) {
                // Attaches UseGCRemainTimeChanged to an int property.
                ViewBindings.BindProperty(this, this.MainScreen.UseGCRemainTimeProperty, this.UseGCRemainTimeChanged, this._UseGCRemainTimeOnlyWhenChanged);
            }
            if (this._BindIsUsingGBProp) {
                // Attaches the bool handler IsUsingGBPropChanged.
                ViewBindings.BindProperty(this, this.MainScreen.IsUsingGBPropProperty, this.IsUsingGBPropChanged, this._IsUsingGBPropOnlyWhenChanged);
            }
            if (this._BindIsUsingGCProp) {
                // Attaches the bool handler IsUsingGCPropChanged.
                ViewBindings.BindProperty(this, this.MainScreen.IsUsingGCPropProperty, this.IsUsingGCPropChanged, this._IsUsingGCPropOnlyWhenChanged);
            }
            if (this._BindGACount) {
                // Attaches GACountChanged to an int property.
                ViewBindings.BindProperty(this, this.MainScreen.GACountProperty, this.GACountChanged, this._GACountOnlyWhenChanged);
            }
            if (this._BindGBCount) {
                // Attaches GBCountChanged to an int property.
                ViewBindings.BindProperty(this, this.MainScreen.GBCountProperty, this.GBCountChanged, this._GBCountOnlyWhenChanged);
            }
            if (this._BindGBoxCount) {
                // Attaches GBoxCountChanged to an int property.
                ViewBindings.BindProperty(this, this.MainScreen.GBoxCountProperty, this.GBoxCountChanged, this._GBoxCountOnlyWhenChanged);
            }
            if (this._BindGCCount) {
                // Attaches GCCountChanged to an int property.
                ViewBindings.BindProperty(this, this.MainScreen.GCCountProperty, this.GCCountChanged, this._GCCountOnlyWhenChanged);
            }
            if (this._BindTaskRemainTime) {
                // Attaches TaskRemainTimeChanged to an int property.
                ViewBindings.BindProperty(this, this.MainScreen.TaskRemainTimeProperty, this.TaskRemainTimeChanged, this._TaskRemainTimeOnlyWhenChanged);
            }
            if (this._BindUseGCRemainCount) {
                // Attaches UseGCRemainCountChanged to an int property.
                ViewBindings.BindProperty(this, this.MainScreen.UseGCRemainCountProperty, this.UseGCRemainCountChanged, this._UseGCRemainCountOnlyWhenChanged);
            }
            if (this._BindAdsButtonActive) {
                // Attaches the bool handler AdsButtonActiveChanged.
                ViewBindings.BindProperty(this, this.MainScreen.AdsButtonActiveProperty, this.AdsButtonActiveChanged, this._AdsButtonActiveOnlyWhenChanged);
            }
            if (this._BindInfoContentState) {
                // Attaches InfoContentStateChanged, which receives an InfoContentState value.
                ViewBindings.BindProperty(this, this.MainScreen.InfoContentStateProperty, this.InfoContentStateChanged, this._InfoContentStateOnlyWhenChanged);
            }
            if (this._BindGiftAndAdsButtonLayout) {
                // Attaches GiftAndAdsButtonLayoutChanged, which receives a GiftAndAdsLayout value.
                ViewBindings.BindProperty(this, this.MainScreen.GiftAndAdsButtonLayoutProperty, this.GiftAndAdsButtonLayoutChanged, this._GiftAndAdsButtonLayoutOnlyWhenChanged);
            }
            if (this._BindHaveGiftBox) {
                // Attaches the bool handler HaveGiftBoxChanged.
                ViewBindings.BindProperty(this, this.MainScreen.HaveGiftBoxProperty, this.HaveGiftBoxChanged, this._HaveGiftBoxOnlyWhenChanged);
            }
            if (this._BindLevelInfoAnimSwitcher) {
                // Attaches the bool handler LevelInfoAnimSwitcherChanged.
                ViewBindings.BindProperty(this, this.MainScreen.LevelInfoAnimSwitcherProperty, this.LevelInfoAnimSwitcherChanged, this._LevelInfoAnimSwitcherOnlyWhenChanged);
            }
            if (this._BindTaskWaitContentActive) {
                // Attaches the bool handler TaskWaitContentActiveChanged.
                ViewBindings.BindProperty(this, this.MainScreen.TaskWaitContentActiveProperty, this.TaskWaitContentActiveChanged, this._TaskWaitContentActiveOnlyWhenChanged);
            }
            if (this._BindTaskProgreessContentActive) {
                // Attaches the bool handler TaskProgreessContentActiveChanged.
                ViewBindings.BindProperty(this, this.MainScreen.TaskProgreessContentActiveProperty, this.TaskProgreessContentActiveChanged, this._TaskProgreessContentActiveOnlyWhenChanged);
            }
            if (this._BindTaskCompleteContentActive) {
                // Attaches the bool handler TaskCompleteContentActiveChanged.
                ViewBindings.BindProperty(this, this.MainScreen.TaskCompleteContentActiveProperty, this.TaskCompleteContentActiveChanged, this._TaskCompleteContentActiveOnlyWhenChanged);
            }
            if (this._BindTaskCompleteShouldShow) {
                // Attaches the bool handler TaskCompleteShouldShowChanged.
                ViewBindings.BindProperty(this, this.MainScreen.TaskCompleteShouldShowProperty, this.TaskCompleteShouldShowChanged, this._TaskCompleteShouldShowOnlyWhenChanged);
            }
            if (this._BindTaskTutorialClickProgressShow) {
                // Attaches the bool handler TaskTutorialClickProgressShowChanged.
                ViewBindings.BindProperty(this, this.MainScreen.TaskTutorialClickProgressShowProperty, this.TaskTutorialClickProgressShowChanged, this._TaskTutorialClickProgressShowOnlyWhenChanged);
            }
            if (this._BindTaskTutorialClickAnchorShow) {
                // Attaches the bool handler TaskTutorialClickAnchorShowChanged.
                ViewBindings.BindProperty(this, this.MainScreen.TaskTutorialClickAnchorShowProperty, this.TaskTutorialClickAnchorShowChanged, this._TaskTutorialClickAnchorShowOnlyWhenChanged);
            }
            if (this._BindTaskTutorialClickCompleteShow) {
                // Attaches the bool handler TaskTutorialClickCompleteShowChanged.
                ViewBindings.BindProperty(this, this.MainScreen.TaskTutorialClickCompleteShowProperty, this.TaskTutorialClickCompleteShowChanged, this._TaskTutorialClickCompleteShowOnlyWhenChanged);
            }
            if (this._BindCanNamePlayer) {
                // The last property binding, for the bool CanNamePlayer.
                ViewBindings.BindProperty(this, this.MainScreen.CanNamePlayerProperty, this.CanNamePlayerChanged, this._CanNamePlayerOnlyWhenChanged);
            }
            if (this._BindPlayUseCpAnimCmd) {
                // The command bindings start here. Each attaches an Executed handler and has no
                // changed-only flag.
                ViewBindings.BindCommandExecuted(this, this.MainScreen.PlayUseCpAnimCmd, this.PlayUseCpAnimCmdExecuted);
            }
            if (this._BindShowGetTaskAwardEffect) {
                // Attaches ShowGetTaskAwardEffectExecuted to its command.
                ViewBindings.BindCommandExecuted(this, this.MainScreen.ShowGetTaskAwardEffect, this.ShowGetTaskAwardEffectExecuted);
            }
            if (this._BindShowGetWatchAdsAwardEffect) {
                // Attaches ShowGetWatchAdsAwardEffectExecuted to its command.
                ViewBindings.BindCommandExecuted(this, this.MainScreen.ShowGetWatchAdsAwardEffect, this.ShowGetWatchAdsAwardEffectExecuted);
            }
            if (this._BindShowCollectionTipEffect) {
                // Attaches ShowCollectionTipEffectExecuted to its command.
                ViewBindings.BindCommandExecuted(this, this.MainScreen.ShowCollectionTipEffect, this.ShowCollectionTipEffectExecuted);
            }
            if (this._BindNamePlyaerCallBackCmd) {
                // Attaches NamePlyaerCallBackCmdExecuted to its command.
                ViewBindings.BindCommandExecuted(this, this.MainScreen.NamePlyaerCallBackCmd, this.NamePlyaerCallBackCmdExecuted);
            }
            if (this._BindRefreshLineLevelInfoCmd) {
                // Attaches RefreshLineLevelInfoCmdExecuted to its command.
                ViewBindings.BindCommandExecuted(this, this.MainScreen.RefreshLineLevelInfoCmd, this.RefreshLineLevelInfoCmdExecuted);
            }
            if (this._BindFreeDiamondCallBackCmd) {
                // Attaches FreeDiamondCallBackCmdExecuted, the last command binding.
                ViewBindings.BindCommandExecuted(this, this.MainScreen.FreeDiamondCallBackCmd, this.FreeDiamondCallBackCmdExecuted);
            }
            if (this._BindTaskInfoCollection) {
                // Passes the view factory, the add and remove callbacks, the parent transform and
                // the view-first flag. The collection binding is set up last in Bind.
                ViewBindings.BindToViewCollection(this, this.MainScreen.TaskInfoCollection, this.TaskInfoCollectionCreateView, this.TaskInfoCollectionAdded, this.TaskInfoCollectionRemoved, this._TaskInfoCollectionParent, this._TaskInfoCollectionViewFirst);
            }
        }
        
        /// <summary>
        /// Receives CDProperty's int value through the binding. Empty here, so a subclass must
        /// override it.
        /// </summary>
        public virtual void CDChanged(int arg1) {
        }
        
        /// <summary>
        /// Receives CPProperty's int value. Empty here.
        /// </summary>
        public virtual void CPChanged(int arg1) {
        }
        
        /// <summary>
        /// Receives the int line level. Empty here.
        /// </summary>
        public virtual void LineLevelChanged(int arg1) {
        }
        
        /// <summary>
        /// Receives the int total. Empty here.
        /// </summary>
        public virtual void TotalExpChanged(int arg1) {
        }
        
        /// <summary>
        /// Receives the UserCommonInfo object. Empty here.
        /// </summary>
        public virtual void UserCommonInfoChanged(UserCommonInfo arg1) {
        }
        
        /// <summary>
        /// Receives the string flag value. Empty here.
        /// </summary>
        public virtual void GUIAnimationFlagChanged(string arg1) {
        }
        
        /// <summary>
        /// Receives the bool value. Empty here.
        /// </summary>
        public virtual void HaveNewAchievementComlpleteChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the int UseGCRemainTime value. Empty here.
        /// </summary>
        public virtual void UseGCRemainTimeChanged(int arg1) {
        }
        
        /// <summary>
        /// Receives the bool IsUsingGBProp value. Empty here.
        /// </summary>
        public virtual void IsUsingGBPropChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the bool IsUsingGCProp value. Empty here.
        /// </summary>
        public virtual void IsUsingGCPropChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the int GACount. Empty here.
        /// </summary>
        public virtual void GACountChanged(int arg1) {
        }
        
        /// <summary>
        /// Receives the int GBCount. Empty here.
        /// </summary>
        public virtual void GBCountChanged(int arg1) {
        }
        
        /// <summary>
        /// Receives the int GBoxCount. Empty here.
        /// </summary>
        public virtual void GBoxCountChanged(int arg1) {
        }
        
        /// <summary>
        /// Receives the int GCCount. Empty here.
        /// </summary>
        public virtual void GCCountChanged(int arg1) {
        }
        
        /// <summary>
        /// Receives the int TaskRemainTime. Empty here.
        /// </summary>
        public virtual void TaskRemainTimeChanged(int arg1) {
        }
        
        /// <summary>
        /// Receives the int UseGCRemainCount. Empty here.
        /// </summary>
        public virtual void UseGCRemainCountChanged(int arg1) {
        }
        
        /// <summary>
        /// Receives the bool AdsButtonActive. Empty here.
        /// </summary>
        public virtual void AdsButtonActiveChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives one of the three InfoContentState values. Empty here.
        /// </summary>
        public virtual void InfoContentStateChanged(InfoContentState arg1) {
        }
        
        /// <summary>
        /// Receives Gift, Ads or GiftAndAds. Empty here.
        /// </summary>
        public virtual void GiftAndAdsButtonLayoutChanged(GiftAndAdsLayout arg1) {
        }
        
        /// <summary>
        /// Receives the bool HaveGiftBox. Empty here.
        /// </summary>
        public virtual void HaveGiftBoxChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the bool LevelInfoAnimSwitcher. Empty here.
        /// </summary>
        public virtual void LevelInfoAnimSwitcherChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the bool TaskWaitContentActive. Empty here.
        /// </summary>
        public virtual void TaskWaitContentActiveChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the bool TaskProgreessContentActive. Empty here.
        /// </summary>
        public virtual void TaskProgreessContentActiveChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the bool TaskCompleteContentActive. Empty here.
        /// </summary>
        public virtual void TaskCompleteContentActiveChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the bool TaskCompleteShouldShow. Empty here.
        /// </summary>
        public virtual void TaskCompleteShouldShowChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the bool TaskTutorialClickProgressShow. Empty here.
        /// </summary>
        public virtual void TaskTutorialClickProgressShowChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the bool TaskTutorialClickAnchorShow. Empty here.
        /// </summary>
        public virtual void TaskTutorialClickAnchorShowChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the bool TaskTutorialClickCompleteShow. Empty here.
        /// </summary>
        public virtual void TaskTutorialClickCompleteShowChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the bool CanNamePlayer. Empty here.
        /// </summary>
        public virtual void CanNamePlayerChanged(bool arg1) {
        }
        
        /// <summary>
        /// Receives the PlayUseCpAnimCmdCommand instance. Empty here.
        /// </summary>
        public virtual void PlayUseCpAnimCmdExecuted(PlayUseCpAnimCmdCommand command) {
        }
        
        /// <summary>
        /// Receives the ShowGetTaskAwardEffectCommand instance. Empty here.
        /// </summary>
        public virtual void ShowGetTaskAwardEffectExecuted(ShowGetTaskAwardEffectCommand command) {
        }
        
        /// <summary>
        /// Receives the ShowGetWatchAdsAwardEffectCommand instance. Empty here.
        /// </summary>
        public virtual void ShowGetWatchAdsAwardEffectExecuted(ShowGetWatchAdsAwardEffectCommand command) {
        }
        
        /// <summary>
        /// Receives the ShowCollectionTipEffectCommand instance. Empty here.
        /// </summary>
        public virtual void ShowCollectionTipEffectExecuted(ShowCollectionTipEffectCommand command) {
        }
        
        /// <summary>
        /// Receives the NamePlyaerCallBackCmdCommand instance. Empty here.
        /// </summary>
        public virtual void NamePlyaerCallBackCmdExecuted(NamePlyaerCallBackCmdCommand command) {
        }
        
        /// <summary>
        /// Receives the RefreshLineLevelInfoCmdCommand instance. Empty here.
        /// </summary>
        public virtual void RefreshLineLevelInfoCmdExecuted(RefreshLineLevelInfoCmdCommand command) {
        }
        
        /// <summary>
        /// Receives the FreeDiamondCallBackCmdCommand instance. Empty here.
        /// </summary>
        public virtual void FreeDiamondCallBackCmdExecuted(FreeDiamondCallBackCmdCommand command) {
        }
        
        public virtual ViewBase TaskInfoCollectionCreateView(ViewModel viewModel) {
            // The factory passed to BindToViewCollection. It builds a view from the given view
            // model with InstantiateView, and an override can build it another way.
            return this.InstantiateView(viewModel);
        }
        
        /// <summary>
        /// The add callback passed to BindToViewCollection. Empty here.
        /// </summary>
        public virtual void TaskInfoCollectionAdded(ViewBase view) {
        }
        
        /// <summary>
        /// The remove callback passed to BindToViewCollection. Empty here.
        /// </summary>
        public virtual void TaskInfoCollectionRemoved(ViewBase view) {
        }
    }
}
