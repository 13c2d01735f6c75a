/*
 * Keeps seventy-three named P values and one TaskInfoViewModel collection, and exposes
 * twenty-eight Signal commands that callers fire through the Execute methods. Bind creates every
 * signal, P instance and the collection, so the plain-value accessors, the Execute methods, Read
 * and Write all need Bind to have run first. Write stores sixty-one scalar values in an
 * ISerializerStream under their member names, and Read takes them back with the same keys in the
 * same order. The eleven string members and UserCommonInfo are never serialized. FillCommands and
 * FillProperties describe the signals and P instances in two lists under those same names, each
 * after calling its base version.
 */
namespace RenleDor.AEX {
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.Serialization;
    
    
    /// <summary>
    /// Derives from MenuCommonScreenViewModel and joins in its Bind, Read, Write, FillCommands and
    /// FillProperties by calling the base version first and then adding its own members, so base
    /// data always come before this class's data in streams and lists. Every member is virtual, so
    /// a derived class can replace any accessor or Execute method. FillProperties and the P
    /// assignments in Bind use the backing fields directly, while Read, Write, FillCommands and the
    /// signal assignments in Bind go through the virtual properties.
    /// </summary>
    public class MainScreenViewModelBase : MenuCommonScreenViewModel {
        
        /// <summary>
        /// Like every P field here, this is null until Bind assigns a new P&lt;int&gt; built with
        /// this object and the name "CP". That name is also the key Write and Read use, and CP is
        /// the first value this class adds to a stream after the base data.
        /// </summary>
        private P<int> _CPProperty;
        
        /// <summary>
        /// CG is serialized right after CP and before CD. Moving a Write line without moving the
        /// matching Read line changes which stored value lands in which member if the stream is
        /// read in order.
        /// </summary>
        private P<int> _CGProperty;
        
        private P<int> _CDProperty;
        
        /// <summary>
        /// Level is an int written with SerializeInt and restored with DeserializeInt. Read applies
        /// no range check, so zero, negative or very large stored values are accepted as they are.
        /// </summary>
        private P<int> _LevelProperty;
        
        /// <summary>
        /// This is the only P instance typed UserCommonInfo. Read and Write skip it, so after Read
        /// it keeps whatever object it held before, and it changes only through code that sets
        /// UserCommonInfo or replaces the P instance. FillProperties still lists it, with all four
        /// flags false.
        /// </summary>
        private P<UserCommonInfo> _UserCommonInfoProperty;
        
        /// <summary>
        /// Physical follows Level in the stream because UserCommonInfo, declared between them, is
        /// skipped. Read sets it through the virtual Physical setter, which writes into
        /// PhysicalProperty.Value.
        /// </summary>
        private P<int> _PhysicalProperty;
        
        /// <summary>
        /// Gold and Diamond are adjacent int keys in both Write and Read. Their setters store
        /// whatever int arrives, negative values included.
        /// </summary>
        private P<int> _GoldProperty;
        
        private P<int> _DiamondProperty;
        
        /// <summary>
        /// TotalExp and TotalStar are ints serialized next to each other. CurrentLevelExp, declared
        /// much later, is written separately after LineLength, so the stream order follows
        /// declaration order rather than grouping related values.
        /// </summary>
        private P<int> _TotalExpProperty;
        
        private P<int> _TotalStarProperty;
        
        /// <summary>
        /// LineLevel is the last int before the GA, GB and GC block in the stream. currentStageId,
        /// declared next, is not written, so GA1 comes straight after LineLevel.
        /// </summary>
        private P<int> _LineLevelProperty;
        
        /// <summary>
        /// A string P instance whose name begins with a lower-case letter; the "currentStageId"
        /// literal passed in Bind matches that spelling exactly. Like every string member here it
        /// is left out of Read and Write, so a stream round trip does not carry it.
        /// </summary>
        private P<string> _currentStageIdProperty;
        
        /// <summary>
        /// First of twelve int members, GA1 to GCPower: three numbered values plus a Power value
        /// for each of GA, GB and GC. Bind, Read, Write and FillProperties all handle them in the
        /// same GA, GB, GC order.
        /// </summary>
        private P<int> _GA1Property;
        
        private P<int> _GA2Property;
        
        private P<int> _GA3Property;
        
        /// <summary>
        /// The key string for GAPower repeats the member name as a literal. Renaming the property
        /// does not change that literal, so Bind, Read and Write have to be edited together to keep
        /// the names in step.
        /// </summary>
        private P<int> _GAPowerProperty;
        
        private P<int> _GB1Property;
        
        private P<int> _GB2Property;
        
        private P<int> _GB3Property;
        
        private P<int> _GBPowerProperty;
        
        private P<int> _GC1Property;
        
        private P<int> _GC2Property;
        
        private P<int> _GC3Property;
        
        private P<int> _GCPowerProperty;
        
        /// <summary>
        /// GX is the last member of the int block that starts at GA1. In the stream it is followed
        /// by the next bool, because the five strings declared between them are skipped.
        /// </summary>
        private P<int> _GXProperty;
        
        /// <summary>
        /// First of five consecutive string members, ending with LastLoginTime. None of them is
        /// serialized, and FillProperties lists each one with all flags false.
        /// </summary>
        private P<string> _PlayFabIDProperty;
        
        private P<string> _DisplayNameProperty;
        
        private P<string> _FacebookIDProperty;
        
        private P<string> _FacebookNameProperty;
        
        /// <summary>
        /// LastLoginTime is held as a string, not a date type, so nothing in this class parses or
        /// checks its format. It is not serialized either.
        /// </summary>
        private P<string> _LastLoginTimeProperty;
        
        /// <summary>
        /// The first bool this class writes, through SerializeBool, and reads back with
        /// DeserializeBool. Unlike the strings declared just before it, it survives a Write and
        /// Read round trip.
        /// </summary>
        private P<bool> _IsLinkedFacebookProperty;
        
        /// <summary>
        /// CPRechargeSeconds and CPRechargeMax are ints on either side of the IsShouldAddCP bool in
        /// the stream, so the int, bool, int order must match in Read and Write.
        /// </summary>
        private P<int> _CPRechargeSecondsProperty;
        
        private P<bool> _IsShouldAddCPProperty;
        
        private P<int> _CPRechargeMaxProperty;
        
        /// <summary>
        /// PlayGCTextAnim, PlayGDTextAnim and PlayGPTextAnim are three bools serialized back to
        /// back in that order.
        /// </summary>
        private P<bool> _PlayGCTextAnimProperty;
        
        private P<bool> _PlayGDTextAnimProperty;
        
        private P<bool> _PlayGPTextAnimProperty;
        
        /// <summary>
        /// The key string repeats the member's own spelling, "HaveNewAchievementComlplete". A
        /// stream written under this key is read back only if Read asks for exactly the same
        /// spelling.
        /// </summary>
        private P<bool> _HaveNewAchievementComlpleteProperty;
        
        /// <summary>
        /// LineLength is an int written right after the achievement bool and before
        /// CurrentLevelExp.
        /// </summary>
        private P<int> _LineLengthProperty;
        
        private P<int> _CurrentLevelExpProperty;
        
        /// <summary>
        /// UseGBRemainTime is written before UseGCRemainTime. The two bools that follow are written
        /// GC first (IsUsingGCProp, then IsUsingGBProp), which follows declaration order rather
        /// than a GB-then-GC pairing.
        /// </summary>
        private P<int> _UseGBRemainTimeProperty;
        
        private P<int> _UseGCRemainTimeProperty;
        
        private P<bool> _IsUsingGCPropProperty;
        
        private P<bool> _IsUsingGBPropProperty;
        
        /// <summary>
        /// GBoxCount starts a run of four int counts, through GCCount, that Read and Write handle
        /// in declaration order.
        /// </summary>
        private P<int> _GBoxCountProperty;
        
        private P<int> _GACountProperty;
        
        private P<int> _GBCountProperty;
        
        private P<int> _GCCountProperty;
        
        /// <summary>
        /// TaskRemainTime is a serialized int. The two task remaining-text strings declared later
        /// are not serialized, so after a Read the number and those texts can disagree until
        /// something sets the texts.
        /// </summary>
        private P<int> _TaskRemainTimeProperty;
        
        /// <summary>
        /// UseGCRemainCount is an int kept apart from UseGCRemainTime. Each has its own key and
        /// setter, and nothing here links their values.
        /// </summary>
        private P<int> _UseGCRemainCountProperty;
        
        /// <summary>
        /// CanWatchAdsGetProp is a bool written between UseGCRemainCount and OpenBoxRemainTime.
        /// </summary>
        private P<bool> _CanWatchAdsGetPropProperty;
        
        /// <summary>
        /// OpenBoxRemainTime (an int) and IsOpeningBox (a bool) are serialized as a pair, int
        /// first.
        /// </summary>
        private P<int> _OpenBoxRemainTimeProperty;
        
        private P<bool> _IsOpeningBoxProperty;
        
        /// <summary>
        /// GiftRemainTime is serialized as an int, while GiftRemainTimeTextShow below is a separate
        /// string that Read and Write skip. After Read the number is restored, but the text keeps
        /// its old value until something sets it.
        /// </summary>
        private P<int> _GiftRemainTimeProperty;
        
        /// <summary>
        /// HeartTimeTextShow and NameTextShow are strings that are not serialized. Write goes from
        /// GiftRemainTime straight to AdsButtonActive.
        /// </summary>
        private P<string> _HeartTimeTextShowProperty;
        
        private P<string> _NameTextShowProperty;
        
        /// <summary>
        /// AdsButtonActive is a bool, and it is the value written just before the first enum
        /// member.
        /// </summary>
        private P<bool> _AdsButtonActiveProperty;
        
        /// <summary>
        /// An enum-typed P instance. Write stores it as its int value and Read casts the int back.
        /// FillProperties gives it the third flag, which plain members do not get.
        /// </summary>
        private P<InfoContentState> _InfoContentStateProperty;
        
        private P<string> _GiftRemainTimeTextShowProperty;
        
        /// <summary>
        /// HaveGiftBox is a bool serialized between the two enum members.
        /// </summary>
        private P<bool> _HaveGiftBoxProperty;
        
        /// <summary>
        /// The member name GiftAndAdsButtonLayout differs from its enum type, GiftAndAdsLayout; the
        /// key used in Bind, Read and Write is the member name. Like InfoContentState, it is stored
        /// as an int.
        /// </summary>
        private P<GiftAndAdsLayout> _GiftAndAdsButtonLayoutProperty;
        
        /// <summary>
        /// LevelInfoAnimSwitcher is a plain bool written after the second enum member.
        /// </summary>
        private P<bool> _LevelInfoAnimSwitcherProperty;
        
        /// <summary>
        /// TaskTutorialStep is the only int among the task display members. It is written between
        /// LevelInfoAnimSwitcher and TaskWaitContentActive.
        /// </summary>
        private P<int> _TaskTutorialStepProperty;
        
        /// <summary>
        /// First of seven bools that run through TaskTutorialClickCompleteShow. Each is written and
        /// read on its own, so nothing here keeps any relation between them, such as allowing only
        /// one content to be active.
        /// </summary>
        private P<bool> _TaskWaitContentActiveProperty;
        
        private P<bool> _TaskCompleteContentActiveProperty;
        
        /// <summary>
        /// The key keeps the member's spelling, "TaskProgreessContentActive", in Bind, Read and
        /// Write.
        /// </summary>
        private P<bool> _TaskProgreessContentActiveProperty;
        
        private P<bool> _TaskCompleteShouldShowProperty;
        
        /// <summary>
        /// TaskTutorialClickProgressShow, TaskTutorialClickAnchorShow and
        /// TaskTutorialClickCompleteShow are three bools serialized in that order, just before
        /// CanNamePlayer.
        /// </summary>
        private P<bool> _TaskTutorialClickProgressShowProperty;
        
        private P<bool> _TaskTutorialClickAnchorShowProperty;
        
        private P<bool> _TaskTutorialClickCompleteShowProperty;
        
        /// <summary>
        /// NextTaskRemainText and CurrentTaskRemainText are strings left out of Read and Write, so
        /// after a Read they keep whatever they held before.
        /// </summary>
        private P<string> _NextTaskRemainTextProperty;
        
        private P<string> _CurrentTaskRemainTextProperty;
        
        /// <summary>
        /// CanNamePlayer is the last scalar written and read. Anything added after it in Write must
        /// be added at the same point in Read.
        /// </summary>
        private P<bool> _CanNamePlayerProperty;
        
        /// <summary>
        /// The only collection member, holding TaskInfoViewModel items. Bind creates it with the
        /// name "TaskInfoCollection", and Read and Write touch it only when the stream's
        /// DeepSerialize is true.
        /// </summary>
        private ModelCollection<TaskInfoViewModel> _TaskInfoCollection;
        
        /// <summary>
        /// First of twenty-eight Signal fields, each typed by its own command class. All are null
        /// until Bind assigns them through the virtual properties, and each Execute method below
        /// pushes a new command into one of them.
        /// </summary>
        private Signal<MainScreenRefreshCommand> _MainScreenRefresh;
        
        private Signal<UpdateUserCommonInfoCommand> _UpdateUserCommonInfo;
        
        private Signal<SaveUserCommonInfoCommand> _SaveUserCommonInfo;
        
        private Signal<LinkFacebookCommand> _LinkFacebook;
        
        private Signal<UnLinkFacebookCommand> _UnLinkFacebook;
        
        private Signal<OpenSettingScreenCmdCommand> _OpenSettingScreenCmd;
        
        private Signal<OpenCenterScreenCmdCommand> _OpenCenterScreenCmd;
        
        private Signal<OpenGiftScreenCmdCommand> _OpenGiftScreenCmd;
        
        private Signal<OpenDiamondCmdCommand> _OpenDiamondCmd;
        
        private Signal<OpenPhysicalCmdCommand> _OpenPhysicalCmd;
        
        private Signal<RefreshPhysicalTimeCommand> _RefreshPhysicalTime;
        
        /// <summary>
        /// AddCPCmd is one of four signals whose command carries an Argument; here the Argument is
        /// an int, and FillCommands reports typeof(int) to match.
        /// </summary>
        private Signal<AddCPCmdCommand> _AddCPCmd;
        
        private Signal<OpenPhysicalInterationScreenCmdCommand> _OpenPhysicalInterationScreenCmd;
        
        private Signal<OpenAchievementScreenCmdCommand> _OpenAchievementScreenCmd;
        
        private Signal<PlayUseCpAnimCmdCommand> _PlayUseCpAnimCmd;
        
        private Signal<RefreshTaskCmdCommand> _RefreshTaskCmd;
        
        private Signal<TestButtonToggleCmdCommand> _TestButtonToggleCmd;
        
        private Signal<WatchAdsGetAwardCmdCommand> _WatchAdsGetAwardCmd;
        
        private Signal<GetTaskAwardCmdCommand> _GetTaskAwardCmd;
        
        private Signal<ShowGetTaskAwardEffectCommand> _ShowGetTaskAwardEffect;
        
        private Signal<ShowGetWatchAdsAwardEffectCommand> _ShowGetWatchAdsAwardEffect;
        
        /// <summary>
        /// ShowCollectionTipEffect's command carries a bool Argument, set by
        /// ExecuteShowCollectionTipEffect.
        /// </summary>
        private Signal<ShowCollectionTipEffectCommand> _ShowCollectionTipEffect;
        
        /// <summary>
        /// NamePlayerCmd carries a string Argument, and NamePlyaerCallBackCmd below carries a bool.
        /// The callback keeps its spelling in its FillCommands name string as well.
        /// </summary>
        private Signal<NamePlayerCmdCommand> _NamePlayerCmd;
        
        private Signal<NamePlyaerCallBackCmdCommand> _NamePlyaerCallBackCmd;
        
        private Signal<RefreshMainScreenAtWinCmdCommand> _RefreshMainScreenAtWinCmd;
        
        private Signal<RefreshLineLevelInfoCmdCommand> _RefreshLineLevelInfoCmd;
        
        private Signal<GetFreeDiamondCmdCommand> _GetFreeDiamondCmd;
        
        /// <summary>
        /// The last signal; Bind, the Execute methods and FillCommands all end with it. A new
        /// signal needs a field and property, a line in Bind, an Execute method and a FillCommands
        /// entry.
        /// </summary>
        private Signal<FreeDiamondCallBackCmdCommand> _FreeDiamondCallBackCmd;
        
        /// <summary>
        /// Passes the aggregator to the base class and does nothing else. The P instances, signals
        /// and collection are created in Bind, not here.
        /// </summary>
        public MainScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The getter returns the stored P instance. The setter replaces the instance itself rather
        /// than its Value, so code that already holds the old P&lt;int&gt; keeps reading the old
        /// one, and the next Bind overwrites whatever was set here.
        /// </summary>
        public virtual P<int> CPProperty {
            get {
                return this._CPProperty;
            }
            set {
                this._CPProperty = value;
            }
        }
        
        public virtual P<int> CGProperty {
            get {
                return this._CGProperty;
            }
            set {
                this._CGProperty = value;
            }
        }
        
        public virtual P<int> CDProperty {
            get {
                return this._CDProperty;
            }
            set {
                this._CDProperty = value;
            }
        }
        
        public virtual P<int> LevelProperty {
            get {
                return this._LevelProperty;
            }
            set {
                this._LevelProperty = value;
            }
        }
        
        /// <summary>
        /// Returns the P&lt;UserCommonInfo&gt; field. Because Read and Write never reach this
        /// member, this setter and Bind are the only code here that change which object the field
        /// holds.
        /// </summary>
        public virtual P<UserCommonInfo> UserCommonInfoProperty {
            get {
                return this._UserCommonInfoProperty;
            }
            set {
                this._UserCommonInfoProperty = value;
            }
        }
        
        public virtual P<int> PhysicalProperty {
            get {
                return this._PhysicalProperty;
            }
            set {
                this._PhysicalProperty = value;
            }
        }
        
        public virtual P<int> GoldProperty {
            get {
                return this._GoldProperty;
            }
            set {
                this._GoldProperty = value;
            }
        }
        
        public virtual P<int> DiamondProperty {
            get {
                return this._DiamondProperty;
            }
            set {
                this._DiamondProperty = value;
            }
        }
        
        public virtual P<int> TotalExpProperty {
            get {
                return this._TotalExpProperty;
            }
            set {
                this._TotalExpProperty = value;
            }
        }
        
        public virtual P<int> TotalStarProperty {
            get {
                return this._TotalStarProperty;
            }
            set {
                this._TotalStarProperty = value;
            }
        }
        
        public virtual P<int> LineLevelProperty {
            get {
                return this._LineLevelProperty;
            }
            set {
                this._LineLevelProperty = value;
            }
        }
        
        /// <summary>
        /// Accessor for the string member with a lower-case name; its name matches the
        /// "currentStageId" literal given to the P instance in Bind.
        /// </summary>
        public virtual P<string> currentStageIdProperty {
            get {
                return this._currentStageIdProperty;
            }
            set {
                this._currentStageIdProperty = value;
            }
        }
        
        public virtual P<int> GA1Property {
            get {
                return this._GA1Property;
            }
            set {
                this._GA1Property = value;
            }
        }
        
        public virtual P<int> GA2Property {
            get {
                return this._GA2Property;
            }
            set {
                this._GA2Property = value;
            }
        }
        
        public virtual P<int> GA3Property {
            get {
                return this._GA3Property;
            }
            set {
                this._GA3Property = value;
            }
        }
        
        public virtual P<int> GAPowerProperty {
            get {
                return this._GAPowerProperty;
            }
            set {
                this._GAPowerProperty = value;
            }
        }
        
        public virtual P<int> GB1Property {
            get {
                return this._GB1Property;
            }
            set {
                this._GB1Property = value;
            }
        }
        
        public virtual P<int> GB2Property {
            get {
                return this._GB2Property;
            }
            set {
                this._GB2Property = value;
            }
        }
        
        public virtual P<int> GB3Property {
            get {
                return this._GB3Property;
            }
            set {
                this._GB3Property = value;
            }
        }
        
        public virtual P<int> GBPowerProperty {
            get {
                return this._GBPowerProperty;
            }
            set {
                this._GBPowerProperty = value;
            }
        }
        
        public virtual P<int> GC1Property {
            get {
                return this._GC1Property;
            }
            set {
                this._GC1Property = value;
            }
        }
        
        public virtual P<int> GC2Property {
            get {
                return this._GC2Property;
            }
            set {
                this._GC2Property = value;
            }
        }
        
        public virtual P<int> GC3Property {
            get {
                return this._GC3Property;
            }
            set {
                this._GC3Property = value;
            }
        }
        
        public virtual P<int> GCPowerProperty {
            get {
                return this._GCPowerProperty;
            }
            set {
                this._GCPowerProperty = value;
            }
        }
        
        public virtual P<int> GXProperty {
            get {
                return this._GXProperty;
            }
            set {
                this._GXProperty = value;
            }
        }
        
        public virtual P<string> PlayFabIDProperty {
            get {
                return this._PlayFabIDProperty;
            }
            set {
                this._PlayFabIDProperty = value;
            }
        }
        
        public virtual P<string> DisplayNameProperty {
            get {
                return this._DisplayNameProperty;
            }
            set {
                this._DisplayNameProperty = value;
            }
        }
        
        public virtual P<string> FacebookIDProperty {
            get {
                return this._FacebookIDProperty;
            }
            set {
                this._FacebookIDProperty = value;
            }
        }
        
        public virtual P<string> FacebookNameProperty {
            get {
                return this._FacebookNameProperty;
            }
            set {
                this._FacebookNameProperty = value;
            }
        }
        
        public virtual P<string> LastLoginTimeProperty {
            get {
                return this._LastLoginTimeProperty;
            }
            set {
                this._LastLoginTimeProperty = value;
            }
        }
        
        /// <summary>
        /// This setter swaps the P&lt;bool&gt; itself. The plain bool accessor reads through this
        /// property, so an override of it changes what Read and Write see, but not what
        /// FillProperties lists, because FillProperties reads the field.
        /// </summary>
        public virtual P<bool> IsLinkedFacebookProperty {
            get {
                return this._IsLinkedFacebookProperty;
            }
            set {
                this._IsLinkedFacebookProperty = value;
            }
        }
        
        public virtual P<int> CPRechargeSecondsProperty {
            get {
                return this._CPRechargeSecondsProperty;
            }
            set {
                this._CPRechargeSecondsProperty = value;
            }
        }
        
        public virtual P<bool> IsShouldAddCPProperty {
            get {
                return this._IsShouldAddCPProperty;
            }
            set {
                this._IsShouldAddCPProperty = value;
            }
        }
        
        public virtual P<int> CPRechargeMaxProperty {
            get {
                return this._CPRechargeMaxProperty;
            }
            set {
                this._CPRechargeMaxProperty = value;
            }
        }
        
        public virtual P<bool> PlayGCTextAnimProperty {
            get {
                return this._PlayGCTextAnimProperty;
            }
            set {
                this._PlayGCTextAnimProperty = value;
            }
        }
        
        public virtual P<bool> PlayGDTextAnimProperty {
            get {
                return this._PlayGDTextAnimProperty;
            }
            set {
                this._PlayGDTextAnimProperty = value;
            }
        }
        
        public virtual P<bool> PlayGPTextAnimProperty {
            get {
                return this._PlayGPTextAnimProperty;
            }
            set {
                this._PlayGPTextAnimProperty = value;
            }
        }
        
        public virtual P<bool> HaveNewAchievementComlpleteProperty {
            get {
                return this._HaveNewAchievementComlpleteProperty;
            }
            set {
                this._HaveNewAchievementComlpleteProperty = value;
            }
        }
        
        public virtual P<int> LineLengthProperty {
            get {
                return this._LineLengthProperty;
            }
            set {
                this._LineLengthProperty = value;
            }
        }
        
        public virtual P<int> CurrentLevelExpProperty {
            get {
                return this._CurrentLevelExpProperty;
            }
            set {
                this._CurrentLevelExpProperty = value;
            }
        }
        
        public virtual P<int> UseGBRemainTimeProperty {
            get {
                return this._UseGBRemainTimeProperty;
            }
            set {
                this._UseGBRemainTimeProperty = value;
            }
        }
        
        public virtual P<int> UseGCRemainTimeProperty {
            get {
                return this._UseGCRemainTimeProperty;
            }
            set {
                this._UseGCRemainTimeProperty = value;
            }
        }
        
        public virtual P<bool> IsUsingGCPropProperty {
            get {
                return this._IsUsingGCPropProperty;
            }
            set {
                this._IsUsingGCPropProperty = value;
            }
        }
        
        public virtual P<bool> IsUsingGBPropProperty {
            get {
                return this._IsUsingGBPropProperty;
            }
            set {
                this._IsUsingGBPropProperty = value;
            }
        }
        
        public virtual P<int> GBoxCountProperty {
            get {
                return this._GBoxCountProperty;
            }
            set {
                this._GBoxCountProperty = value;
            }
        }
        
        public virtual P<int> GACountProperty {
            get {
                return this._GACountProperty;
            }
            set {
                this._GACountProperty = value;
            }
        }
        
        public virtual P<int> GBCountProperty {
            get {
                return this._GBCountProperty;
            }
            set {
                this._GBCountProperty = value;
            }
        }
        
        public virtual P<int> GCCountProperty {
            get {
                return this._GCCountProperty;
            }
            set {
                this._GCCountProperty = value;
            }
        }
        
        public virtual P<int> TaskRemainTimeProperty {
            get {
                return this._TaskRemainTimeProperty;
            }
            set {
                this._TaskRemainTimeProperty = value;
            }
        }
        
        public virtual P<int> UseGCRemainCountProperty {
            get {
                return this._UseGCRemainCountProperty;
            }
            set {
                this._UseGCRemainCountProperty = value;
            }
        }
        
        public virtual P<bool> CanWatchAdsGetPropProperty {
            get {
                return this._CanWatchAdsGetPropProperty;
            }
            set {
                this._CanWatchAdsGetPropProperty = value;
            }
        }
        
        public virtual P<int> OpenBoxRemainTimeProperty {
            get {
                return this._OpenBoxRemainTimeProperty;
            }
            set {
                this._OpenBoxRemainTimeProperty = value;
            }
        }
        
        public virtual P<bool> IsOpeningBoxProperty {
            get {
                return this._IsOpeningBoxProperty;
            }
            set {
                this._IsOpeningBoxProperty = value;
            }
        }
        
        public virtual P<int> GiftRemainTimeProperty {
            get {
                return this._GiftRemainTimeProperty;
            }
            set {
                this._GiftRemainTimeProperty = value;
            }
        }
        
        public virtual P<string> HeartTimeTextShowProperty {
            get {
                return this._HeartTimeTextShowProperty;
            }
            set {
                this._HeartTimeTextShowProperty = value;
            }
        }
        
        public virtual P<string> NameTextShowProperty {
            get {
                return this._NameTextShowProperty;
            }
            set {
                this._NameTextShowProperty = value;
            }
        }
        
        public virtual P<bool> AdsButtonActiveProperty {
            get {
                return this._AdsButtonActiveProperty;
            }
            set {
                this._AdsButtonActiveProperty = value;
            }
        }
        
        /// <summary>
        /// Exposes the enum P instance. The base setter writes _InfoContentStateProperty, the same
        /// field FillProperties reads, so a replacement set here after Bind is also what
        /// FillProperties lists.
        /// </summary>
        public virtual P<InfoContentState> InfoContentStateProperty {
            get {
                return this._InfoContentStateProperty;
            }
            set {
                this._InfoContentStateProperty = value;
            }
        }
        
        public virtual P<string> GiftRemainTimeTextShowProperty {
            get {
                return this._GiftRemainTimeTextShowProperty;
            }
            set {
                this._GiftRemainTimeTextShowProperty = value;
            }
        }
        
        public virtual P<bool> HaveGiftBoxProperty {
            get {
                return this._HaveGiftBoxProperty;
            }
            set {
                this._HaveGiftBoxProperty = value;
            }
        }
        
        public virtual P<GiftAndAdsLayout> GiftAndAdsButtonLayoutProperty {
            get {
                return this._GiftAndAdsButtonLayoutProperty;
            }
            set {
                this._GiftAndAdsButtonLayoutProperty = value;
            }
        }
        
        public virtual P<bool> LevelInfoAnimSwitcherProperty {
            get {
                return this._LevelInfoAnimSwitcherProperty;
            }
            set {
                this._LevelInfoAnimSwitcherProperty = value;
            }
        }
        
        public virtual P<int> TaskTutorialStepProperty {
            get {
                return this._TaskTutorialStepProperty;
            }
            set {
                this._TaskTutorialStepProperty = value;
            }
        }
        
        public virtual P<bool> TaskWaitContentActiveProperty {
            get {
                return this._TaskWaitContentActiveProperty;
            }
            set {
                this._TaskWaitContentActiveProperty = value;
            }
        }
        
        public virtual P<bool> TaskCompleteContentActiveProperty {
            get {
                return this._TaskCompleteContentActiveProperty;
            }
            set {
                this._TaskCompleteContentActiveProperty = value;
            }
        }
        
        public virtual P<bool> TaskProgreessContentActiveProperty {
            get {
                return this._TaskProgreessContentActiveProperty;
            }
            set {
                this._TaskProgreessContentActiveProperty = value;
            }
        }
        
        public virtual P<bool> TaskCompleteShouldShowProperty {
            get {
                return this._TaskCompleteShouldShowProperty;
            }
            set {
                this._TaskCompleteShouldShowProperty = value;
            }
        }
        
        public virtual P<bool> TaskTutorialClickProgressShowProperty {
            get {
                return this._TaskTutorialClickProgressShowProperty;
            }
            set {
                this._TaskTutorialClickProgressShowProperty = value;
            }
        }
        
        public virtual P<bool> TaskTutorialClickAnchorShowProperty {
            get {
                return this._TaskTutorialClickAnchorShowProperty;
            }
            set {
                this._TaskTutorialClickAnchorShowProperty = value;
            }
        }
        
        public virtual P<bool> TaskTutorialClickCompleteShowProperty {
            get {
                return this._TaskTutorialClickCompleteShowProperty;
            }
            set {
                this._TaskTutorialClickCompleteShowProperty = value;
            }
        }
        
        public virtual P<string> NextTaskRemainTextProperty {
            get {
                return this._NextTaskRemainTextProperty;
            }
            set {
                this._NextTaskRemainTextProperty = value;
            }
        }
        
        public virtual P<string> CurrentTaskRemainTextProperty {
            get {
                return this._CurrentTaskRemainTextProperty;
            }
            set {
                this._CurrentTaskRemainTextProperty = value;
            }
        }
        
        public virtual P<bool> CanNamePlayerProperty {
            get {
                return this._CanNamePlayerProperty;
            }
            set {
                this._CanNamePlayerProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes CPProperty.Value through the virtual CPProperty getter. If Bind has not
        /// run and nothing has assigned the P instance, the field is null and both directions throw
        /// NullReferenceException.
        /// </summary>
        public virtual int CP {
            get {
                return this.CPProperty.Value;
            }
            set {
                this.CPProperty.Value = value;
            }
        }
        
        public virtual int CG {
            get {
                return this.CGProperty.Value;
            }
            set {
                this.CGProperty.Value = value;
            }
        }
        
        public virtual int CD {
            get {
                return this.CDProperty.Value;
            }
            set {
                this.CDProperty.Value = value;
            }
        }
        
        public virtual int Level {
            get {
                return this.LevelProperty.Value;
            }
            set {
                this.LevelProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the UserCommonInfo object through its P instance. Read and Write never
        /// call this accessor, so the value changes only by direct assignment.
        /// </summary>
        public virtual UserCommonInfo UserCommonInfo {
            get {
                return this.UserCommonInfoProperty.Value;
            }
            set {
                this.UserCommonInfoProperty.Value = value;
            }
        }
        
        public virtual int Physical {
            get {
                return this.PhysicalProperty.Value;
            }
            set {
                this.PhysicalProperty.Value = value;
            }
        }
        
        public virtual int Gold {
            get {
                return this.GoldProperty.Value;
            }
            set {
                this.GoldProperty.Value = value;
            }
        }
        
        public virtual int Diamond {
            get {
                return this.DiamondProperty.Value;
            }
            set {
                this.DiamondProperty.Value = value;
            }
        }
        
        public virtual int TotalExp {
            get {
                return this.TotalExpProperty.Value;
            }
            set {
                this.TotalExpProperty.Value = value;
            }
        }
        
        public virtual int TotalStar {
            get {
                return this.TotalStarProperty.Value;
            }
            set {
                this.TotalStarProperty.Value = value;
            }
        }
        
        public virtual int LineLevel {
            get {
                return this.LineLevelProperty.Value;
            }
            set {
                this.LineLevelProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Plain-value accessor for the string member. It makes no conversion or null check, so a
        /// null string goes to the P instance as it is.
        /// </summary>
        public virtual string currentStageId {
            get {
                return this.currentStageIdProperty.Value;
            }
            set {
                this.currentStageIdProperty.Value = value;
            }
        }
        
        public virtual int GA1 {
            get {
                return this.GA1Property.Value;
            }
            set {
                this.GA1Property.Value = value;
            }
        }
        
        public virtual int GA2 {
            get {
                return this.GA2Property.Value;
            }
            set {
                this.GA2Property.Value = value;
            }
        }
        
        public virtual int GA3 {
            get {
                return this.GA3Property.Value;
            }
            set {
                this.GA3Property.Value = value;
            }
        }
        
        public virtual int GAPower {
            get {
                return this.GAPowerProperty.Value;
            }
            set {
                this.GAPowerProperty.Value = value;
            }
        }
        
        public virtual int GB1 {
            get {
                return this.GB1Property.Value;
            }
            set {
                this.GB1Property.Value = value;
            }
        }
        
        public virtual int GB2 {
            get {
                return this.GB2Property.Value;
            }
            set {
                this.GB2Property.Value = value;
            }
        }
        
        public virtual int GB3 {
            get {
                return this.GB3Property.Value;
            }
            set {
                this.GB3Property.Value = value;
            }
        }
        
        public virtual int GBPower {
            get {
                return this.GBPowerProperty.Value;
            }
            set {
                this.GBPowerProperty.Value = value;
            }
        }
        
        public virtual int GC1 {
            get {
                return this.GC1Property.Value;
            }
            set {
                this.GC1Property.Value = value;
            }
        }
        
        public virtual int GC2 {
            get {
                return this.GC2Property.Value;
            }
            set {
                this.GC2Property.Value = value;
            }
        }
        
        public virtual int GC3 {
            get {
                return this.GC3Property.Value;
            }
            set {
                this.GC3Property.Value = value;
            }
        }
        
        public virtual int GCPower {
            get {
                return this.GCPowerProperty.Value;
            }
            set {
                this.GCPowerProperty.Value = value;
            }
        }
        
        public virtual int GX {
            get {
                return this.GXProperty.Value;
            }
            set {
                this.GXProperty.Value = value;
            }
        }
        
        public virtual string PlayFabID {
            get {
                return this.PlayFabIDProperty.Value;
            }
            set {
                this.PlayFabIDProperty.Value = value;
            }
        }
        
        public virtual string DisplayName {
            get {
                return this.DisplayNameProperty.Value;
            }
            set {
                this.DisplayNameProperty.Value = value;
            }
        }
        
        public virtual string FacebookID {
            get {
                return this.FacebookIDProperty.Value;
            }
            set {
                this.FacebookIDProperty.Value = value;
            }
        }
        
        public virtual string FacebookName {
            get {
                return this.FacebookNameProperty.Value;
            }
            set {
                this.FacebookNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Returns the stored string exactly; this class does no parsing or formatting of times.
        /// </summary>
        public virtual string LastLoginTime {
            get {
                return this.LastLoginTimeProperty.Value;
            }
            set {
                this.LastLoginTimeProperty.Value = value;
            }
        }
        
        public virtual bool IsLinkedFacebook {
            get {
                return this.IsLinkedFacebookProperty.Value;
            }
            set {
                this.IsLinkedFacebookProperty.Value = value;
            }
        }
        
        /// <summary>
        /// No code here ties CPRechargeSeconds to CPRechargeMax; each setter stores its int on its
        /// own.
        /// </summary>
        public virtual int CPRechargeSeconds {
            get {
                return this.CPRechargeSecondsProperty.Value;
            }
            set {
                this.CPRechargeSecondsProperty.Value = value;
            }
        }
        
        public virtual bool IsShouldAddCP {
            get {
                return this.IsShouldAddCPProperty.Value;
            }
            set {
                this.IsShouldAddCPProperty.Value = value;
            }
        }
        
        public virtual int CPRechargeMax {
            get {
                return this.CPRechargeMaxProperty.Value;
            }
            set {
                this.CPRechargeMaxProperty.Value = value;
            }
        }
        
        public virtual bool PlayGCTextAnim {
            get {
                return this.PlayGCTextAnimProperty.Value;
            }
            set {
                this.PlayGCTextAnimProperty.Value = value;
            }
        }
        
        public virtual bool PlayGDTextAnim {
            get {
                return this.PlayGDTextAnimProperty.Value;
            }
            set {
                this.PlayGDTextAnimProperty.Value = value;
            }
        }
        
        public virtual bool PlayGPTextAnim {
            get {
                return this.PlayGPTextAnimProperty.Value;
            }
            set {
                this.PlayGPTextAnimProperty.Value = value;
            }
        }
        
        public virtual bool HaveNewAchievementComlplete {
            get {
                return this.HaveNewAchievementComlpleteProperty.Value;
            }
            set {
                this.HaveNewAchievementComlpleteProperty.Value = value;
            }
        }
        
        public virtual int LineLength {
            get {
                return this.LineLengthProperty.Value;
            }
            set {
                this.LineLengthProperty.Value = value;
            }
        }
        
        public virtual int CurrentLevelExp {
            get {
                return this.CurrentLevelExpProperty.Value;
            }
            set {
                this.CurrentLevelExpProperty.Value = value;
            }
        }
        
        public virtual int UseGBRemainTime {
            get {
                return this.UseGBRemainTimeProperty.Value;
            }
            set {
                this.UseGBRemainTimeProperty.Value = value;
            }
        }
        
        public virtual int UseGCRemainTime {
            get {
                return this.UseGCRemainTimeProperty.Value;
            }
            set {
                this.UseGCRemainTimeProperty.Value = value;
            }
        }
        
        public virtual bool IsUsingGCProp {
            get {
                return this.IsUsingGCPropProperty.Value;
            }
            set {
                this.IsUsingGCPropProperty.Value = value;
            }
        }
        
        public virtual bool IsUsingGBProp {
            get {
                return this.IsUsingGBPropProperty.Value;
            }
            set {
                this.IsUsingGBPropProperty.Value = value;
            }
        }
        
        public virtual int GBoxCount {
            get {
                return this.GBoxCountProperty.Value;
            }
            set {
                this.GBoxCountProperty.Value = value;
            }
        }
        
        public virtual int GACount {
            get {
                return this.GACountProperty.Value;
            }
            set {
                this.GACountProperty.Value = value;
            }
        }
        
        public virtual int GBCount {
            get {
                return this.GBCountProperty.Value;
            }
            set {
                this.GBCountProperty.Value = value;
            }
        }
        
        public virtual int GCCount {
            get {
                return this.GCCountProperty.Value;
            }
            set {
                this.GCCountProperty.Value = value;
            }
        }
        
        public virtual int TaskRemainTime {
            get {
                return this.TaskRemainTimeProperty.Value;
            }
            set {
                this.TaskRemainTimeProperty.Value = value;
            }
        }
        
        public virtual int UseGCRemainCount {
            get {
                return this.UseGCRemainCountProperty.Value;
            }
            set {
                this.UseGCRemainCountProperty.Value = value;
            }
        }
        
        public virtual bool CanWatchAdsGetProp {
            get {
                return this.CanWatchAdsGetPropProperty.Value;
            }
            set {
                this.CanWatchAdsGetPropProperty.Value = value;
            }
        }
        
        public virtual int OpenBoxRemainTime {
            get {
                return this.OpenBoxRemainTimeProperty.Value;
            }
            set {
                this.OpenBoxRemainTimeProperty.Value = value;
            }
        }
        
        public virtual bool IsOpeningBox {
            get {
                return this.IsOpeningBoxProperty.Value;
            }
            set {
                this.IsOpeningBoxProperty.Value = value;
            }
        }
        
        public virtual int GiftRemainTime {
            get {
                return this.GiftRemainTimeProperty.Value;
            }
            set {
                this.GiftRemainTimeProperty.Value = value;
            }
        }
        
        public virtual string HeartTimeTextShow {
            get {
                return this.HeartTimeTextShowProperty.Value;
            }
            set {
                this.HeartTimeTextShowProperty.Value = value;
            }
        }
        
        public virtual string NameTextShow {
            get {
                return this.NameTextShowProperty.Value;
            }
            set {
                this.NameTextShowProperty.Value = value;
            }
        }
        
        public virtual bool AdsButtonActive {
            get {
                return this.AdsButtonActiveProperty.Value;
            }
            set {
                this.AdsButtonActiveProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Reads the enum value from the P instance. Read assigns it from a cast int, so this can
        /// return a value the enum does not name, because C# casts any int to an enum without
        /// checking.
        /// </summary>
        public virtual InfoContentState InfoContentState {
            get {
                return this.InfoContentStateProperty.Value;
            }
            set {
                this.InfoContentStateProperty.Value = value;
            }
        }
        
        public virtual string GiftRemainTimeTextShow {
            get {
                return this.GiftRemainTimeTextShowProperty.Value;
            }
            set {
                this.GiftRemainTimeTextShowProperty.Value = value;
            }
        }
        
        public virtual bool HaveGiftBox {
            get {
                return this.HaveGiftBoxProperty.Value;
            }
            set {
                this.HaveGiftBoxProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Works like InfoContentState: Write stores (int)GiftAndAdsButtonLayout, and Read casts
        /// the stored int back to GiftAndAdsLayout.
        /// </summary>
        public virtual GiftAndAdsLayout GiftAndAdsButtonLayout {
            get {
                return this.GiftAndAdsButtonLayoutProperty.Value;
            }
            set {
                this.GiftAndAdsButtonLayoutProperty.Value = value;
            }
        }
        
        public virtual bool LevelInfoAnimSwitcher {
            get {
                return this.LevelInfoAnimSwitcherProperty.Value;
            }
            set {
                this.LevelInfoAnimSwitcherProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Stored as a plain int with no bound; Read accepts whatever step number the stream holds.
        /// </summary>
        public virtual int TaskTutorialStep {
            get {
                return this.TaskTutorialStepProperty.Value;
            }
            set {
                this.TaskTutorialStepProperty.Value = value;
            }
        }
        
        public virtual bool TaskWaitContentActive {
            get {
                return this.TaskWaitContentActiveProperty.Value;
            }
            set {
                this.TaskWaitContentActiveProperty.Value = value;
            }
        }
        
        public virtual bool TaskCompleteContentActive {
            get {
                return this.TaskCompleteContentActiveProperty.Value;
            }
            set {
                this.TaskCompleteContentActiveProperty.Value = value;
            }
        }
        
        public virtual bool TaskProgreessContentActive {
            get {
                return this.TaskProgreessContentActiveProperty.Value;
            }
            set {
                this.TaskProgreessContentActiveProperty.Value = value;
            }
        }
        
        public virtual bool TaskCompleteShouldShow {
            get {
                return this.TaskCompleteShouldShowProperty.Value;
            }
            set {
                this.TaskCompleteShouldShowProperty.Value = value;
            }
        }
        
        public virtual bool TaskTutorialClickProgressShow {
            get {
                return this.TaskTutorialClickProgressShowProperty.Value;
            }
            set {
                this.TaskTutorialClickProgressShowProperty.Value = value;
            }
        }
        
        public virtual bool TaskTutorialClickAnchorShow {
            get {
                return this.TaskTutorialClickAnchorShowProperty.Value;
            }
            set {
                this.TaskTutorialClickAnchorShowProperty.Value = value;
            }
        }
        
        public virtual bool TaskTutorialClickCompleteShow {
            get {
                return this.TaskTutorialClickCompleteShowProperty.Value;
            }
            set {
                this.TaskTutorialClickCompleteShowProperty.Value = value;
            }
        }
        
        public virtual string NextTaskRemainText {
            get {
                return this.NextTaskRemainTextProperty.Value;
            }
            set {
                this.NextTaskRemainTextProperty.Value = value;
            }
        }
        
        public virtual string CurrentTaskRemainText {
            get {
                return this.CurrentTaskRemainTextProperty.Value;
            }
            set {
                this.CurrentTaskRemainTextProperty.Value = value;
            }
        }
        
        public virtual bool CanNamePlayer {
            get {
                return this.CanNamePlayerProperty.Value;
            }
            set {
                this.CanNamePlayerProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Exposes the collection. When DeepSerialize is set, Read clears and refills the object
        /// held here, so assigning a different collection through this setter changes which object
        /// Read fills.
        /// </summary>
        public virtual ModelCollection<TaskInfoViewModel> TaskInfoCollection {
            get {
                return this._TaskInfoCollection;
            }
            set {
                this._TaskInfoCollection = value;
            }
        }
        
        /// <summary>
        /// The Execute methods and FillCommands read the signal accessors, and Bind writes them.
        /// FillCommands passes whatever object this getter returns at the moment it runs.
        /// </summary>
        public virtual Signal<MainScreenRefreshCommand> MainScreenRefresh {
            get {
                return this._MainScreenRefresh;
            }
            set {
                this._MainScreenRefresh = value;
            }
        }
        
        public virtual Signal<UpdateUserCommonInfoCommand> UpdateUserCommonInfo {
            get {
                return this._UpdateUserCommonInfo;
            }
            set {
                this._UpdateUserCommonInfo = value;
            }
        }
        
        public virtual Signal<SaveUserCommonInfoCommand> SaveUserCommonInfo {
            get {
                return this._SaveUserCommonInfo;
            }
            set {
                this._SaveUserCommonInfo = value;
            }
        }
        
        public virtual Signal<LinkFacebookCommand> LinkFacebook {
            get {
                return this._LinkFacebook;
            }
            set {
                this._LinkFacebook = value;
            }
        }
        
        public virtual Signal<UnLinkFacebookCommand> UnLinkFacebook {
            get {
                return this._UnLinkFacebook;
            }
            set {
                this._UnLinkFacebook = value;
            }
        }
        
        public virtual Signal<OpenSettingScreenCmdCommand> OpenSettingScreenCmd {
            get {
                return this._OpenSettingScreenCmd;
            }
            set {
                this._OpenSettingScreenCmd = value;
            }
        }
        
        public virtual Signal<OpenCenterScreenCmdCommand> OpenCenterScreenCmd {
            get {
                return this._OpenCenterScreenCmd;
            }
            set {
                this._OpenCenterScreenCmd = value;
            }
        }
        
        public virtual Signal<OpenGiftScreenCmdCommand> OpenGiftScreenCmd {
            get {
                return this._OpenGiftScreenCmd;
            }
            set {
                this._OpenGiftScreenCmd = value;
            }
        }
        
        public virtual Signal<OpenDiamondCmdCommand> OpenDiamondCmd {
            get {
                return this._OpenDiamondCmd;
            }
            set {
                this._OpenDiamondCmd = value;
            }
        }
        
        public virtual Signal<OpenPhysicalCmdCommand> OpenPhysicalCmd {
            get {
                return this._OpenPhysicalCmd;
            }
            set {
                this._OpenPhysicalCmd = value;
            }
        }
        
        public virtual Signal<RefreshPhysicalTimeCommand> RefreshPhysicalTime {
            get {
                return this._RefreshPhysicalTime;
            }
            set {
                this._RefreshPhysicalTime = value;
            }
        }
        
        /// <summary>
        /// The only signal with an int argument; ExecuteAddCPCmd fills its command's Argument.
        /// </summary>
        public virtual Signal<AddCPCmdCommand> AddCPCmd {
            get {
                return this._AddCPCmd;
            }
            set {
                this._AddCPCmd = value;
            }
        }
        
        public virtual Signal<OpenPhysicalInterationScreenCmdCommand> OpenPhysicalInterationScreenCmd {
            get {
                return this._OpenPhysicalInterationScreenCmd;
            }
            set {
                this._OpenPhysicalInterationScreenCmd = value;
            }
        }
        
        public virtual Signal<OpenAchievementScreenCmdCommand> OpenAchievementScreenCmd {
            get {
                return this._OpenAchievementScreenCmd;
            }
            set {
                this._OpenAchievementScreenCmd = value;
            }
        }
        
        public virtual Signal<PlayUseCpAnimCmdCommand> PlayUseCpAnimCmd {
            get {
                return this._PlayUseCpAnimCmd;
            }
            set {
                this._PlayUseCpAnimCmd = value;
            }
        }
        
        public virtual Signal<RefreshTaskCmdCommand> RefreshTaskCmd {
            get {
                return this._RefreshTaskCmd;
            }
            set {
                this._RefreshTaskCmd = value;
            }
        }
        
        public virtual Signal<TestButtonToggleCmdCommand> TestButtonToggleCmd {
            get {
                return this._TestButtonToggleCmd;
            }
            set {
                this._TestButtonToggleCmd = value;
            }
        }
        
        public virtual Signal<WatchAdsGetAwardCmdCommand> WatchAdsGetAwardCmd {
            get {
                return this._WatchAdsGetAwardCmd;
            }
            set {
                this._WatchAdsGetAwardCmd = value;
            }
        }
        
        public virtual Signal<GetTaskAwardCmdCommand> GetTaskAwardCmd {
            get {
                return this._GetTaskAwardCmd;
            }
            set {
                this._GetTaskAwardCmd = value;
            }
        }
        
        public virtual Signal<ShowGetTaskAwardEffectCommand> ShowGetTaskAwardEffect {
            get {
                return this._ShowGetTaskAwardEffect;
            }
            set {
                this._ShowGetTaskAwardEffect = value;
            }
        }
        
        public virtual Signal<ShowGetWatchAdsAwardEffectCommand> ShowGetWatchAdsAwardEffect {
            get {
                return this._ShowGetWatchAdsAwardEffect;
            }
            set {
                this._ShowGetWatchAdsAwardEffect = value;
            }
        }
        
        public virtual Signal<ShowCollectionTipEffectCommand> ShowCollectionTipEffect {
            get {
                return this._ShowCollectionTipEffect;
            }
            set {
                this._ShowCollectionTipEffect = value;
            }
        }
        
        public virtual Signal<NamePlayerCmdCommand> NamePlayerCmd {
            get {
                return this._NamePlayerCmd;
            }
            set {
                this._NamePlayerCmd = value;
            }
        }
        
        public virtual Signal<NamePlyaerCallBackCmdCommand> NamePlyaerCallBackCmd {
            get {
                return this._NamePlyaerCallBackCmd;
            }
            set {
                this._NamePlyaerCallBackCmd = value;
            }
        }
        
        public virtual Signal<RefreshMainScreenAtWinCmdCommand> RefreshMainScreenAtWinCmd {
            get {
                return this._RefreshMainScreenAtWinCmd;
            }
            set {
                this._RefreshMainScreenAtWinCmd = value;
            }
        }
        
        public virtual Signal<RefreshLineLevelInfoCmdCommand> RefreshLineLevelInfoCmd {
            get {
                return this._RefreshLineLevelInfoCmd;
            }
            set {
                this._RefreshLineLevelInfoCmd = value;
            }
        }
        
        public virtual Signal<GetFreeDiamondCmdCommand> GetFreeDiamondCmd {
            get {
                return this._GetFreeDiamondCmd;
            }
            set {
                this._GetFreeDiamondCmd = value;
            }
        }
        
        public virtual Signal<FreeDiamondCallBackCmdCommand> FreeDiamondCallBackCmd {
            get {
                return this._FreeDiamondCallBackCmd;
            }
            set {
                this._FreeDiamondCallBackCmd = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then creates all twenty-eight signals, then the seventy-three P
        /// instances, then the collection. Every name string equals its member name and is reused
        /// as the Read and Write key, so a name changed here must change there too. Calling Bind
        /// again replaces each object with a new one, and anything holding the earlier instances
        /// keeps those.
        /// </summary>
        public override void Bind() {
            // Runs first so the base class's members exist before this class creates its own.
            base.Bind();
            // Signals are assigned through the virtual properties, so a derived class that
            // overrides a signal property's setter sees these assignments. The P instances below
            // are assigned to the fields directly and bypass any override.
            this.MainScreenRefresh = new Signal<MainScreenRefreshCommand>(this);
            this.UpdateUserCommonInfo = new Signal<UpdateUserCommonInfoCommand>(this);
            this.SaveUserCommonInfo = new Signal<SaveUserCommonInfoCommand>(this);
            this.LinkFacebook = new Signal<LinkFacebookCommand>(this);
            this.UnLinkFacebook = new Signal<UnLinkFacebookCommand>(this);
            this.OpenSettingScreenCmd = new Signal<OpenSettingScreenCmdCommand>(this);
            this.OpenCenterScreenCmd = new Signal<OpenCenterScreenCmdCommand>(this);
            this.OpenGiftScreenCmd = new Signal<OpenGiftScreenCmdCommand>(this);
            this.OpenDiamondCmd = new Signal<OpenDiamondCmdCommand>(this);
            this.OpenPhysicalCmd = new Signal<OpenPhysicalCmdCommand>(this);
            this.RefreshPhysicalTime = new Signal<RefreshPhysicalTimeCommand>(this);
            this.AddCPCmd = new Signal<AddCPCmdCommand>(this);
            this.OpenPhysicalInterationScreenCmd = new Signal<OpenPhysicalInterationScreenCmdCommand>(this);
            this.OpenAchievementScreenCmd = new Signal<OpenAchievementScreenCmdCommand>(this);
            this.PlayUseCpAnimCmd = new Signal<PlayUseCpAnimCmdCommand>(this);
            this.RefreshTaskCmd = new Signal<RefreshTaskCmdCommand>(this);
            this.TestButtonToggleCmd = new Signal<TestButtonToggleCmdCommand>(this);
            this.WatchAdsGetAwardCmd = new Signal<WatchAdsGetAwardCmdCommand>(this);
            this.GetTaskAwardCmd = new Signal<GetTaskAwardCmdCommand>(this);
            this.ShowGetTaskAwardEffect = new Signal<ShowGetTaskAwardEffectCommand>(this);
            this.ShowGetWatchAdsAwardEffect = new Signal<ShowGetWatchAdsAwardEffectCommand>(this);
            this.ShowCollectionTipEffect = new Signal<ShowCollectionTipEffectCommand>(this);
            this.NamePlayerCmd = new Signal<NamePlayerCmdCommand>(this);
            this.NamePlyaerCallBackCmd = new Signal<NamePlyaerCallBackCmdCommand>(this);
            this.RefreshMainScreenAtWinCmd = new Signal<RefreshMainScreenAtWinCmdCommand>(this);
            this.RefreshLineLevelInfoCmd = new Signal<RefreshLineLevelInfoCmdCommand>(this);
            this.GetFreeDiamondCmd = new Signal<GetFreeDiamondCmdCommand>(this);
            this.FreeDiamondCallBackCmd = new Signal<FreeDiamondCallBackCmdCommand>(this);
            // Each P instance is built with this object and a name string equal to the member
            // name. For example, "CP" here is also the key Write passes in SerializeInt("CP",
            // ...).
            this._CPProperty = new P<int>(this, "CP");
            this._CGProperty = new P<int>(this, "CG");
            this._CDProperty = new P<int>(this, "CD");
            this._LevelProperty = new P<int>(this, "Level");
            // UserCommonInfo gets a P instance like the others, even though Read and Write never
            // serialize it.
            this._UserCommonInfoProperty = new P<UserCommonInfo>(this, "UserCommonInfo");
            this._PhysicalProperty = new P<int>(this, "Physical");
            this._GoldProperty = new P<int>(this, "Gold");
            this._DiamondProperty = new P<int>(this, "Diamond");
            this._TotalExpProperty = new P<int>(this, "TotalExp");
            this._TotalStarProperty = new P<int>(this, "TotalStar");
            this._LineLevelProperty = new P<int>(this, "LineLevel");
            this._currentStageIdProperty = new P<string>(this, "currentStageId");
            this._GA1Property = new P<int>(this, "GA1");
            this._GA2Property = new P<int>(this, "GA2");
            this._GA3Property = new P<int>(this, "GA3");
            this._GAPowerProperty = new P<int>(this, "GAPower");
            this._GB1Property = new P<int>(this, "GB1");
            this._GB2Property = new P<int>(this, "GB2");
            this._GB3Property = new P<int>(this, "GB3");
            this._GBPowerProperty = new P<int>(this, "GBPower");
            this._GC1Property = new P<int>(this, "GC1");
            this._GC2Property = new P<int>(this, "GC2");
            this._GC3Property = new P<int>(this, "GC3");
            this._GCPowerProperty = new P<int>(this, "GCPower");
            this._GXProperty = new P<int>(this, "GX");
            this._PlayFabIDProperty = new P<string>(this, "PlayFabID");
            this._DisplayNameProperty = new P<string>(this, "DisplayName");
            this._FacebookIDProperty = new P<string>(this, "FacebookID");
            this._FacebookNameProperty = new P<string>(this, "FacebookName");
            this._LastLoginTimeProperty = new P<string>(this, "LastLoginTime");
            this._IsLinkedFacebookProperty = new P<bool>(this, "IsLinkedFacebook");
            this._CPRechargeSecondsProperty = new P<int>(this, "CPRechargeSeconds");
            this._IsShouldAddCPProperty = new P<bool>(this, "IsShouldAddCP");
            this._CPRechargeMaxProperty = new P<int>(this, "CPRechargeMax");
            this._PlayGCTextAnimProperty = new P<bool>(this, "PlayGCTextAnim");
            this._PlayGDTextAnimProperty = new P<bool>(this, "PlayGDTextAnim");
            this._PlayGPTextAnimProperty = new P<bool>(this, "PlayGPTextAnim");
            this._HaveNewAchievementComlpleteProperty = new P<bool>(this, "HaveNewAchievementComlplete");
            this._LineLengthProperty = new P<int>(this, "LineLength");
            this._CurrentLevelExpProperty = new P<int>(this, "CurrentLevelExp");
            this._UseGBRemainTimeProperty = new P<int>(this, "UseGBRemainTime");
            this._UseGCRemainTimeProperty = new P<int>(this, "UseGCRemainTime");
            this._IsUsingGCPropProperty = new P<bool>(this, "IsUsingGCProp");
            this._IsUsingGBPropProperty = new P<bool>(this, "IsUsingGBProp");
            this._GBoxCountProperty = new P<int>(this, "GBoxCount");
            this._GACountProperty = new P<int>(this, "GACount");
            this._GBCountProperty = new P<int>(this, "GBCount");
            this._GCCountProperty = new P<int>(this, "GCCount");
            this._TaskRemainTimeProperty = new P<int>(this, "TaskRemainTime");
            this._UseGCRemainCountProperty = new P<int>(this, "UseGCRemainCount");
            this._CanWatchAdsGetPropProperty = new P<bool>(this, "CanWatchAdsGetProp");
            this._OpenBoxRemainTimeProperty = new P<int>(this, "OpenBoxRemainTime");
            this._IsOpeningBoxProperty = new P<bool>(this, "IsOpeningBox");
            this._GiftRemainTimeProperty = new P<int>(this, "GiftRemainTime");
            this._HeartTimeTextShowProperty = new P<string>(this, "HeartTimeTextShow");
            this._NameTextShowProperty = new P<string>(this, "NameTextShow");
            this._AdsButtonActiveProperty = new P<bool>(this, "AdsButtonActive");
            // The two enum-typed P instances, this one and GiftAndAdsButtonLayout, take their enum
            // as the type argument, not int; only Read and Write convert them to and from int.
            this._InfoContentStateProperty = new P<InfoContentState>(this, "InfoContentState");
            this._GiftRemainTimeTextShowProperty = new P<string>(this, "GiftRemainTimeTextShow");
            this._HaveGiftBoxProperty = new P<bool>(this, "HaveGiftBox");
            this._GiftAndAdsButtonLayoutProperty = new P<GiftAndAdsLayout>(this, "GiftAndAdsButtonLayout");
            this._LevelInfoAnimSwitcherProperty = new P<bool>(this, "LevelInfoAnimSwitcher");
            this._TaskTutorialStepProperty = new P<int>(this, "TaskTutorialStep");
            this._TaskWaitContentActiveProperty = new P<bool>(this, "TaskWaitContentActive");
            this._TaskCompleteContentActiveProperty = new P<bool>(this, "TaskCompleteContentActive");
            this._TaskProgreessContentActiveProperty = new P<bool>(this, "TaskProgreessContentActive");
            this._TaskCompleteShouldShowProperty = new P<bool>(this, "TaskCompleteShouldShow");
            this._TaskTutorialClickProgressShowProperty = new P<bool>(this, "TaskTutorialClickProgressShow");
            this._TaskTutorialClickAnchorShowProperty = new P<bool>(this, "TaskTutorialClickAnchorShow");
            this._TaskTutorialClickCompleteShowProperty = new P<bool>(this, "TaskTutorialClickCompleteShow");
            this._NextTaskRemainTextProperty = new P<string>(this, "NextTaskRemainText");
            this._CurrentTaskRemainTextProperty = new P<string>(this, "CurrentTaskRemainText");
            this._CanNamePlayerProperty = new P<bool>(this, "CanNamePlayer");
            // Created last, after all P instances. It is the only member that Read fills with
            // Clear and AddRange instead of a setter.
            this._TaskInfoCollection = new ModelCollection<TaskInfoViewModel>(this, "TaskInfoCollection");
        }
        
        /// <summary>
        /// Each Execute method without an argument creates a new command object on every call and
        /// pushes it with OnNext, so two calls produce two separate commands. The signal must
        /// already exist, so Bind has to have run.
        /// </summary>
        public virtual void ExecuteMainScreenRefresh() {
            this.MainScreenRefresh.OnNext(new MainScreenRefreshCommand());
        }
        
        public virtual void ExecuteUpdateUserCommonInfo() {
            this.UpdateUserCommonInfo.OnNext(new UpdateUserCommonInfoCommand());
        }
        
        public virtual void ExecuteSaveUserCommonInfo() {
            this.SaveUserCommonInfo.OnNext(new SaveUserCommonInfoCommand());
        }
        
        public virtual void ExecuteLinkFacebook() {
            this.LinkFacebook.OnNext(new LinkFacebookCommand());
        }
        
        public virtual void ExecuteUnLinkFacebook() {
            this.UnLinkFacebook.OnNext(new UnLinkFacebookCommand());
        }
        
        public virtual void ExecuteOpenSettingScreenCmd() {
            this.OpenSettingScreenCmd.OnNext(new OpenSettingScreenCmdCommand());
        }
        
        public virtual void ExecuteOpenCenterScreenCmd() {
            this.OpenCenterScreenCmd.OnNext(new OpenCenterScreenCmdCommand());
        }
        
        public virtual void ExecuteOpenGiftScreenCmd() {
            this.OpenGiftScreenCmd.OnNext(new OpenGiftScreenCmdCommand());
        }
        
        public virtual void ExecuteOpenDiamondCmd() {
            this.OpenDiamondCmd.OnNext(new OpenDiamondCmdCommand());
        }
        
        public virtual void ExecuteOpenPhysicalCmd() {
            this.OpenPhysicalCmd.OnNext(new OpenPhysicalCmdCommand());
        }
        
        public virtual void ExecuteRefreshPhysicalTime() {
            this.RefreshPhysicalTime.OnNext(new RefreshPhysicalTimeCommand());
        }
        
        /// <summary>
        /// Builds the command and stores the int in Argument before OnNext, so whatever receives
        /// the command sees the value. For example, ExecuteAddCPCmd(5) pushes an AddCPCmdCommand
        /// whose Argument is 5. There is no range check, so zero and negative values pass through.
        /// </summary>
        public virtual void ExecuteAddCPCmd(int argument) {
            AddCPCmdCommand command = new AddCPCmdCommand();
            command.Argument = argument;
            this.AddCPCmd.OnNext(command);
        }
        
        public virtual void ExecuteOpenPhysicalInterationScreenCmd() {
            this.OpenPhysicalInterationScreenCmd.OnNext(new OpenPhysicalInterationScreenCmdCommand());
        }
        
        public virtual void ExecuteOpenAchievementScreenCmd() {
            this.OpenAchievementScreenCmd.OnNext(new OpenAchievementScreenCmdCommand());
        }
        
        public virtual void ExecutePlayUseCpAnimCmd() {
            this.PlayUseCpAnimCmd.OnNext(new PlayUseCpAnimCmdCommand());
        }
        
        public virtual void ExecuteRefreshTaskCmd() {
            this.RefreshTaskCmd.OnNext(new RefreshTaskCmdCommand());
        }
        
        public virtual void ExecuteTestButtonToggleCmd() {
            this.TestButtonToggleCmd.OnNext(new TestButtonToggleCmdCommand());
        }
        
        public virtual void ExecuteWatchAdsGetAwardCmd() {
            this.WatchAdsGetAwardCmd.OnNext(new WatchAdsGetAwardCmdCommand());
        }
        
        public virtual void ExecuteGetTaskAwardCmd() {
            this.GetTaskAwardCmd.OnNext(new GetTaskAwardCmdCommand());
        }
        
        public virtual void ExecuteShowGetTaskAwardEffect() {
            this.ShowGetTaskAwardEffect.OnNext(new ShowGetTaskAwardEffectCommand());
        }
        
        public virtual void ExecuteShowGetWatchAdsAwardEffect() {
            this.ShowGetWatchAdsAwardEffect.OnNext(new ShowGetWatchAdsAwardEffectCommand());
        }
        
        /// <summary>
        /// Same pattern with a bool Argument; both true and false produce a command.
        /// </summary>
        public virtual void ExecuteShowCollectionTipEffect(bool argument) {
            ShowCollectionTipEffectCommand command = new ShowCollectionTipEffectCommand();
            command.Argument = argument;
            this.ShowCollectionTipEffect.OnNext(command);
        }
        
        /// <summary>
        /// Copies the string into Argument unchanged, including null or empty strings; this method
        /// does no validation.
        /// </summary>
        public virtual void ExecuteNamePlayerCmd(string argument) {
            NamePlayerCmdCommand command = new NamePlayerCmdCommand();
            command.Argument = argument;
            this.NamePlayerCmd.OnNext(command);
        }
        
        /// <summary>
        /// The bool-argument command for NamePlyaerCallBackCmd; FillCommands declares typeof(bool)
        /// for it to match.
        /// </summary>
        public virtual void ExecuteNamePlyaerCallBackCmd(bool argument) {
            NamePlyaerCallBackCmdCommand command = new NamePlyaerCallBackCmdCommand();
            command.Argument = argument;
            this.NamePlyaerCallBackCmd.OnNext(command);
        }
        
        public virtual void ExecuteRefreshMainScreenAtWinCmd() {
            this.RefreshMainScreenAtWinCmd.OnNext(new RefreshMainScreenAtWinCmdCommand());
        }
        
        public virtual void ExecuteRefreshLineLevelInfoCmd() {
            this.RefreshLineLevelInfoCmd.OnNext(new RefreshLineLevelInfoCmdCommand());
        }
        
        public virtual void ExecuteGetFreeDiamondCmd() {
            this.GetFreeDiamondCmd.OnNext(new GetFreeDiamondCmdCommand());
        }
        
        /// <summary>
        /// Unlike the naming callback above, this callback's command carries no value, and
        /// FillCommands declares it with typeof(void).
        /// </summary>
        public virtual void ExecuteFreeDiamondCallBackCmd() {
            this.FreeDiamondCallBackCmd.OnNext(new FreeDiamondCallBackCmdCommand());
        }
        
        /// <summary>
        /// Restores the sixty-one serialized scalars by assigning through the plain-value setters.
        /// Each setter writes into an existing P instance, so Bind must have run before Read. The
        /// eleven string members and UserCommonInfo are left untouched.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            // Base data are read first because Write writes them first.
            base.Read(stream);
            // Keys and order match Write one for one; for example, the third value read is "CD",
            // matching the third SerializeInt call.
            this.CP = stream.DeserializeInt("CP");
            this.CG = stream.DeserializeInt("CG");
            this.CD = stream.DeserializeInt("CD");
            this.Level = stream.DeserializeInt("Level");
            this.Physical = stream.DeserializeInt("Physical");
            this.Gold = stream.DeserializeInt("Gold");
            this.Diamond = stream.DeserializeInt("Diamond");
            this.TotalExp = stream.DeserializeInt("TotalExp");
            this.TotalStar = stream.DeserializeInt("TotalStar");
            this.LineLevel = stream.DeserializeInt("LineLevel");
            this.GA1 = stream.DeserializeInt("GA1");
            this.GA2 = stream.DeserializeInt("GA2");
            this.GA3 = stream.DeserializeInt("GA3");
            this.GAPower = stream.DeserializeInt("GAPower");
            this.GB1 = stream.DeserializeInt("GB1");
            this.GB2 = stream.DeserializeInt("GB2");
            this.GB3 = stream.DeserializeInt("GB3");
            this.GBPower = stream.DeserializeInt("GBPower");
            this.GC1 = stream.DeserializeInt("GC1");
            this.GC2 = stream.DeserializeInt("GC2");
            this.GC3 = stream.DeserializeInt("GC3");
            this.GCPower = stream.DeserializeInt("GCPower");
            this.GX = stream.DeserializeInt("GX");
            // The first DeserializeBool. From here ints and bools alternate in exactly the pattern
            // Write uses, so each Deserialize call must use the same type as its matching
            // Serialize call.
            this.IsLinkedFacebook = stream.DeserializeBool("IsLinkedFacebook");
            this.CPRechargeSeconds = stream.DeserializeInt("CPRechargeSeconds");
            this.IsShouldAddCP = stream.DeserializeBool("IsShouldAddCP");
            this.CPRechargeMax = stream.DeserializeInt("CPRechargeMax");
            this.PlayGCTextAnim = stream.DeserializeBool("PlayGCTextAnim");
            this.PlayGDTextAnim = stream.DeserializeBool("PlayGDTextAnim");
            this.PlayGPTextAnim = stream.DeserializeBool("PlayGPTextAnim");
            this.HaveNewAchievementComlplete = stream.DeserializeBool("HaveNewAchievementComlplete");
            this.LineLength = stream.DeserializeInt("LineLength");
            this.CurrentLevelExp = stream.DeserializeInt("CurrentLevelExp");
            this.UseGBRemainTime = stream.DeserializeInt("UseGBRemainTime");
            this.UseGCRemainTime = stream.DeserializeInt("UseGCRemainTime");
            this.IsUsingGCProp = stream.DeserializeBool("IsUsingGCProp");
            this.IsUsingGBProp = stream.DeserializeBool("IsUsingGBProp");
            this.GBoxCount = stream.DeserializeInt("GBoxCount");
            this.GACount = stream.DeserializeInt("GACount");
            this.GBCount = stream.DeserializeInt("GBCount");
            this.GCCount = stream.DeserializeInt("GCCount");
            this.TaskRemainTime = stream.DeserializeInt("TaskRemainTime");
            this.UseGCRemainCount = stream.DeserializeInt("UseGCRemainCount");
            this.CanWatchAdsGetProp = stream.DeserializeBool("CanWatchAdsGetProp");
            this.OpenBoxRemainTime = stream.DeserializeInt("OpenBoxRemainTime");
            this.IsOpeningBox = stream.DeserializeBool("IsOpeningBox");
            this.GiftRemainTime = stream.DeserializeInt("GiftRemainTime");
            this.AdsButtonActive = stream.DeserializeBool("AdsButtonActive");
            // The int read is cast to InfoContentState with no range check; a stored 3, for
            // example, comes back as (InfoContentState)3 whether or not the enum names that value.
            this.InfoContentState = ((InfoContentState)(stream.DeserializeInt("InfoContentState")));
            this.HaveGiftBox = stream.DeserializeBool("HaveGiftBox");
            // Same cast for the layout enum: the int stored by Write becomes a GiftAndAdsLayout
            // value with no check.
            this.GiftAndAdsButtonLayout = ((GiftAndAdsLayout)(stream.DeserializeInt("GiftAndAdsButtonLayout")));
            this.LevelInfoAnimSwitcher = stream.DeserializeBool("LevelInfoAnimSwitcher");
            this.TaskTutorialStep = stream.DeserializeInt("TaskTutorialStep");
            this.TaskWaitContentActive = stream.DeserializeBool("TaskWaitContentActive");
            this.TaskCompleteContentActive = stream.DeserializeBool("TaskCompleteContentActive");
            this.TaskProgreessContentActive = stream.DeserializeBool("TaskProgreessContentActive");
            this.TaskCompleteShouldShow = stream.DeserializeBool("TaskCompleteShouldShow");
            this.TaskTutorialClickProgressShow = stream.DeserializeBool("TaskTutorialClickProgressShow");
            this.TaskTutorialClickAnchorShow = stream.DeserializeBool("TaskTutorialClickAnchorShow");
            this.TaskTutorialClickCompleteShow = stream.DeserializeBool("TaskTutorialClickCompleteShow");
            this.CanNamePlayer = stream.DeserializeBool("CanNamePlayer");
            // The collection is read only when DeepSerialize is set, matching Write; when it is
            // false, the collection keeps its current items.
            if (stream.DeepSerialize) {
                // Clearing first makes the read replace the items. Without it, each Read would
                // append the stored items to the ones already present and duplicate them.
                this.TaskInfoCollection.Clear();
                // AddRange adds the deserialized TaskInfoViewModel objects in stream order.
                this.TaskInfoCollection.AddRange(stream.DeserializeObjectArray<TaskInfoViewModel>("TaskInfoCollection"));
            }
        }
        
        /// <summary>
        /// Writes base data first, then sixty-one scalars under their member names, then the
        /// collection if DeepSerialize is set; Read goes through the same keys in the same order.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Values come from the plain-value getters, so each P instance must exist. A null one
            // throws before anything after it is written.
            stream.SerializeInt("CP", this.CP);
            stream.SerializeInt("CG", this.CG);
            stream.SerializeInt("CD", this.CD);
            stream.SerializeInt("Level", this.Level);
            stream.SerializeInt("Physical", this.Physical);
            stream.SerializeInt("Gold", this.Gold);
            stream.SerializeInt("Diamond", this.Diamond);
            stream.SerializeInt("TotalExp", this.TotalExp);
            stream.SerializeInt("TotalStar", this.TotalStar);
            stream.SerializeInt("LineLevel", this.LineLevel);
            stream.SerializeInt("GA1", this.GA1);
            stream.SerializeInt("GA2", this.GA2);
            stream.SerializeInt("GA3", this.GA3);
            stream.SerializeInt("GAPower", this.GAPower);
            stream.SerializeInt("GB1", this.GB1);
            stream.SerializeInt("GB2", this.GB2);
            stream.SerializeInt("GB3", this.GB3);
            stream.SerializeInt("GBPower", this.GBPower);
            stream.SerializeInt("GC1", this.GC1);
            stream.SerializeInt("GC2", this.GC2);
            stream.SerializeInt("GC3", this.GC3);
            stream.SerializeInt("GCPower", this.GCPower);
            stream.SerializeInt("GX", this.GX);
            stream.SerializeBool("IsLinkedFacebook", this.IsLinkedFacebook);
            stream.SerializeInt("CPRechargeSeconds", this.CPRechargeSeconds);
            stream.SerializeBool("IsShouldAddCP", this.IsShouldAddCP);
            stream.SerializeInt("CPRechargeMax", this.CPRechargeMax);
            stream.SerializeBool("PlayGCTextAnim", this.PlayGCTextAnim);
            stream.SerializeBool("PlayGDTextAnim", this.PlayGDTextAnim);
            stream.SerializeBool("PlayGPTextAnim", this.PlayGPTextAnim);
            stream.SerializeBool("HaveNewAchievementComlplete", this.HaveNewAchievementComlplete);
            stream.SerializeInt("LineLength", this.LineLength);
            stream.SerializeInt("CurrentLevelExp", this.CurrentLevelExp);
            stream.SerializeInt("UseGBRemainTime", this.UseGBRemainTime);
            stream.SerializeInt("UseGCRemainTime", this.UseGCRemainTime);
            stream.SerializeBool("IsUsingGCProp", this.IsUsingGCProp);
            stream.SerializeBool("IsUsingGBProp", this.IsUsingGBProp);
            stream.SerializeInt("GBoxCount", this.GBoxCount);
            stream.SerializeInt("GACount", this.GACount);
            stream.SerializeInt("GBCount", this.GBCount);
            stream.SerializeInt("GCCount", this.GCCount);
            stream.SerializeInt("TaskRemainTime", this.TaskRemainTime);
            stream.SerializeInt("UseGCRemainCount", this.UseGCRemainCount);
            stream.SerializeBool("CanWatchAdsGetProp", this.CanWatchAdsGetProp);
            stream.SerializeInt("OpenBoxRemainTime", this.OpenBoxRemainTime);
            stream.SerializeBool("IsOpeningBox", this.IsOpeningBox);
            stream.SerializeInt("GiftRemainTime", this.GiftRemainTime);
            stream.SerializeBool("AdsButtonActive", this.AdsButtonActive);
            // Enums are stored as their int value; InfoContentState and GiftAndAdsButtonLayout are
            // the only casts in Write.
            stream.SerializeInt("InfoContentState", ((int)(this.InfoContentState)));
            stream.SerializeBool("HaveGiftBox", this.HaveGiftBox);
            stream.SerializeInt("GiftAndAdsButtonLayout", ((int)(this.GiftAndAdsButtonLayout)));
            stream.SerializeBool("LevelInfoAnimSwitcher", this.LevelInfoAnimSwitcher);
            stream.SerializeInt("TaskTutorialStep", this.TaskTutorialStep);
            stream.SerializeBool("TaskWaitContentActive", this.TaskWaitContentActive);
            stream.SerializeBool("TaskCompleteContentActive", this.TaskCompleteContentActive);
            stream.SerializeBool("TaskProgreessContentActive", this.TaskProgreessContentActive);
            stream.SerializeBool("TaskCompleteShouldShow", this.TaskCompleteShouldShow);
            stream.SerializeBool("TaskTutorialClickProgressShow", this.TaskTutorialClickProgressShow);
            stream.SerializeBool("TaskTutorialClickAnchorShow", this.TaskTutorialClickAnchorShow);
            stream.SerializeBool("TaskTutorialClickCompleteShow", this.TaskTutorialClickCompleteShow);
            // The last scalar. The string members and UserCommonInfo are skipped along the way,
            // which is why Write makes sixty-one scalar calls for seventy-three P instances.
            stream.SerializeBool("CanNamePlayer", this.CanNamePlayer);
            // The collection is written only for deep serialization, with SerializeArray; a
            // shallow stream carries no task items.
            if (stream.DeepSerialize) {
                stream.SerializeArray<TaskInfoViewModel>("TaskInfoCollection", this.TaskInfoCollection);
            }
        }
        
        /// <summary>
        /// Adds one ViewModelCommandInfo per signal after the base class's entries, pairing the
        /// name string with the current signal object and its argument type. The type is
        /// typeof(void) for the twenty-four commands without an argument, and int, bool, string or
        /// bool for the four that carry an Argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Reads the signal through its property when this line runs; if Bind has not run yet,
            // the entry gets null.
            list.Add(new ViewModelCommandInfo("MainScreenRefresh", this.MainScreenRefresh) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("UpdateUserCommonInfo", this.UpdateUserCommonInfo) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("SaveUserCommonInfo", this.SaveUserCommonInfo) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("LinkFacebook", this.LinkFacebook) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("UnLinkFacebook", this.UnLinkFacebook) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OpenSettingScreenCmd", this.OpenSettingScreenCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OpenCenterScreenCmd", this.OpenCenterScreenCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OpenGiftScreenCmd", this.OpenGiftScreenCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OpenDiamondCmd", this.OpenDiamondCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OpenPhysicalCmd", this.OpenPhysicalCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("RefreshPhysicalTime", this.RefreshPhysicalTime) {
                        ParameterType = typeof(void)});
            // typeof(int) matches ExecuteAddCPCmd(int). If this type and the command's Argument
            // type differ, the list describes the command wrongly to whatever reads it.
            list.Add(new ViewModelCommandInfo("AddCPCmd", this.AddCPCmd) {
                        ParameterType = typeof(int)});
            list.Add(new ViewModelCommandInfo("OpenPhysicalInterationScreenCmd", this.OpenPhysicalInterationScreenCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("OpenAchievementScreenCmd", this.OpenAchievementScreenCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PlayUseCpAnimCmd", this.PlayUseCpAnimCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("RefreshTaskCmd", this.RefreshTaskCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("TestButtonToggleCmd", this.TestButtonToggleCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("WatchAdsGetAwardCmd", this.WatchAdsGetAwardCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GetTaskAwardCmd", this.GetTaskAwardCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ShowGetTaskAwardEffect", this.ShowGetTaskAwardEffect) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ShowGetWatchAdsAwardEffect", this.ShowGetWatchAdsAwardEffect) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("ShowCollectionTipEffect", this.ShowCollectionTipEffect) {
                        ParameterType = typeof(bool)});
            // NamePlayerCmd is the only command declared with typeof(string).
            list.Add(new ViewModelCommandInfo("NamePlayerCmd", this.NamePlayerCmd) {
                        ParameterType = typeof(string)});
            list.Add(new ViewModelCommandInfo("NamePlyaerCallBackCmd", this.NamePlyaerCallBackCmd) {
                        ParameterType = typeof(bool)});
            list.Add(new ViewModelCommandInfo("RefreshMainScreenAtWinCmd", this.RefreshMainScreenAtWinCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("RefreshLineLevelInfoCmd", this.RefreshLineLevelInfoCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GetFreeDiamondCmd", this.GetFreeDiamondCmd) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("FreeDiamondCallBackCmd", this.FreeDiamondCallBackCmd) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Adds one ViewModelPropertyInfo per P instance, plus one for the collection, after the
        /// base entries and in the order the fields are declared. It uses the backing fields, not
        /// the virtual properties, so it lists exactly what the fields hold.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All four flags are false for every plain member. Only the two enum members set the
            // third flag, and only the collection sets the first two, so a new member should copy
            // the flags of an existing member of the same kind.
            list.Add(new ViewModelPropertyInfo(this._CPProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CGProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CDProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LevelProperty, false, false, false, false));
            // Listed here even though Read and Write skip it; in this class, being listed and
            // being serialized are independent.
            list.Add(new ViewModelPropertyInfo(this._UserCommonInfoProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PhysicalProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GoldProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._DiamondProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TotalExpProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TotalStarProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LineLevelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._currentStageIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GA1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GA2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GA3Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GAPowerProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GB1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GB2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GB3Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GBPowerProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GC1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GC2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GC3Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GCPowerProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GXProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlayFabIDProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._DisplayNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FacebookIDProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FacebookNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LastLoginTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsLinkedFacebookProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CPRechargeSecondsProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsShouldAddCPProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CPRechargeMaxProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlayGCTextAnimProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlayGDTextAnimProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlayGPTextAnimProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._HaveNewAchievementComlpleteProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LineLengthProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CurrentLevelExpProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._UseGBRemainTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._UseGCRemainTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsUsingGCPropProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsUsingGBPropProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GBoxCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GACountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GBCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GCCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TaskRemainTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._UseGCRemainCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanWatchAdsGetPropProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._OpenBoxRemainTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsOpeningBoxProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GiftRemainTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._HeartTimeTextShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NameTextShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._AdsButtonActiveProperty, false, false, false, false));
            // Third flag true: one of the two enum-typed entries, the other being
            // GiftAndAdsButtonLayout.
            list.Add(new ViewModelPropertyInfo(this._InfoContentStateProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(this._GiftRemainTimeTextShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._HaveGiftBoxProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GiftAndAdsButtonLayoutProperty, false, false, true, false));
            list.Add(new ViewModelPropertyInfo(this._LevelInfoAnimSwitcherProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TaskTutorialStepProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TaskWaitContentActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TaskCompleteContentActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TaskProgreessContentActiveProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TaskCompleteShouldShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TaskTutorialClickProgressShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TaskTutorialClickAnchorShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TaskTutorialClickCompleteShowProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NextTaskRemainTextProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CurrentTaskRemainTextProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanNamePlayerProperty, false, false, false, false));
            // The collection is the only entry with the first two flags set, and it comes last,
            // after every P instance.
            list.Add(new ViewModelPropertyInfo(this._TaskInfoCollection, true, true, false, false));
        }
    }
}
