/*
 * Declares a view-model base class for a record HUD screen that adds twenty-four named value
 * wrappers and twelve command signals on top of MenuCommonScreenViewModel. The constructor creates
 * none of them. Bind first lets the base class bind, then builds every signal and every wrapper,
 * so Bind must run before any value accessor, Execute method, Read, Write or descriptor fill is
 * used. Each Execute method pushes a fresh, argument-free command object through its signal. Read
 * and Write move twenty-one of the values through an ISerializerStream under fixed string keys.
 * FillCommands and FillProperties append the signals and wrappers to descriptor lists after the
 * base-class entries.
 */
namespace RenleDor.AEX
{
    using System;
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.Serialization;
    using UnityEngine;
    /// <summary>
    /// Every member is virtual, so a derived class can override a wrapper accessor, a plain value
    /// accessor or a signal accessor. The wrapper accessors hand out the wrapper object itself,
    /// while the plain accessors go through that wrapper's Value.
    /// </summary>
    public class RecordHudScreenViewModelBase : MenuCommonScreenViewModel
    {
        /// <summary>
        /// Backing wrappers, one per screen value, in the order FillProperties lists them. Each
        /// stays null from construction until Bind assigns a new instance carrying the value's
        /// name, e.g. "LikeCount" for _LikeCountProperty.
        /// </summary>
        private P<System.Type> _BackMenuScreenTypeProperty;
        private P<System.Type> _BackMapScreenTypeProperty;
        private P<bool> _PlayCompleteProperty;
        private P<string> _PlayerNameProperty;
        private P<bool> _CompletePayProperty;
        private P<int> _LikeCountProperty;
        private P<bool> _IsHaveLikeProperty;
        private P<int> _NeedGoldProperty;
        private P<int> _NeedDiamondProperty;
        /// <summary>
        /// Typed int, unlike the other Is-prefixed wrappers, which are all bool. The IsPlaying
        /// accessor, Read and Write all treat it as an int as well.
        /// </summary>
        private P<int> _IsPlayingProperty;
        private P<bool> _IsLoadingProperty;
        private P<bool> _IsDirectRecordProperty;
        /// <summary>
        /// An int that is written with SerializeInt, while CureentTime just below is a float
        /// written with SerializeFloat. The two therefore keep different precisions in the
        /// serialized data.
        /// </summary>
        private P<int> _RecortTimeProperty;
        private P<float> _CureentTimeProperty;
        /// <summary>
        /// Held as a string rather than a number. It is the only string that Read and Write handle,
        /// since PlayerName is left out of both.
        /// </summary>
        private P<string> _RecordReleaseTimeProperty;
        private P<float> _RecordSpeedProperty;
        private P<bool> _IsTutorialProperty;
        private P<int> _NeedTicketProperty;
        private P<int> _SkinIdProperty;
        private P<int> _StarsCountProperty;
        private P<int> _ScoreProperty;
        private P<int> _PlayerLineLevelProperty;
        private P<int> _WatchedCoundProperty;
        private P<int> _LevelNumProperty;
        /// <summary>
        /// Command channels, one per screen action, declared in the same order as the Execute
        /// methods and FillCommands entries. Like the wrappers, they are null until Bind, which
        /// constructs each one with this view-model as its argument.
        /// </summary>
        private Signal<RecordHudPlayCmdCommand> _RecordHudPlayCmd;
        private Signal<RecordHudPauseCmdCommand> _RecordHudPauseCmd;
        private Signal<RecordHudStopCmdCommand> _RecordHudStopCmd;
        private Signal<RecordHudPayAndPlayCmdCommand> _RecordHudPayAndPlayCmd;
        private Signal<RecordHudPrainseCmdCommand> _RecordHudPrainseCmd;
        private Signal<RefreshRecordCmdCommand> _RefreshRecordCmd;
        private Signal<ChangeSpeedCmdCommand> _ChangeSpeedCmd;
        private Signal<AdsPayCmdCommand> _AdsPayCmd;
        private Signal<ChangeIconCmdCommand> _ChangeIconCmd;
        private Signal<UnlockCurrentLevelAdsCmdCommand> _UnlockCurrentLevelAdsCmd;
        private Signal<ShareRecordCmdCommand> _ShareRecordCmd;
        private Signal<CNPayRecordCmdCommand> _CNPayRecordCmd;
        
        /// <summary>
        /// Only forwards the aggregator to the base class; no wrapper or signal exists yet. Reading
        /// e.g. LikeCount straight after construction would dereference a null wrapper.
        /// </summary>
        public RecordHudScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Setting this replaces the wrapper object itself, not its value. Later BackMenuScreenType
        /// calls and later FillProperties calls, which read the same field, see the new wrapper,
        /// while descriptor lists built earlier still hold the old one.
        /// </summary>
        public virtual P<System.Type> BackMenuScreenTypeProperty
        {
            get
            {
                return this._BackMenuScreenTypeProperty;
            }
            set
            {
                this._BackMenuScreenTypeProperty = value;
            }
        }
        
        /// <summary>
        /// Holds a System.Type. This wrapper and BackMenuScreenTypeProperty are listed by
        /// FillProperties but are never touched by Read or Write, so after deserialization they
        /// keep whatever Type they already had.
        /// </summary>
        public virtual P<System.Type> BackMapScreenTypeProperty
        {
            get
            {
                return this._BackMapScreenTypeProperty;
            }
            set
            {
                this._BackMapScreenTypeProperty = value;
            }
        }
        
        public virtual P<bool> PlayCompleteProperty
        {
            get
            {
                return this._PlayCompleteProperty;
            }
            set
            {
                this._PlayCompleteProperty = value;
            }
        }
        
        /// <summary>
        /// A string wrapper that, unlike RecordReleaseTime, is left out of Read and Write, so the
        /// value set here never enters the serialized state.
        /// </summary>
        public virtual P<string> PlayerNameProperty
        {
            get
            {
                return this._PlayerNameProperty;
            }
            set
            {
                this._PlayerNameProperty = value;
            }
        }
        
        public virtual P<bool> CompletePayProperty
        {
            get
            {
                return this._CompletePayProperty;
            }
            set
            {
                this._CompletePayProperty = value;
            }
        }
        
        public virtual P<int> LikeCountProperty
        {
            get
            {
                return this._LikeCountProperty;
            }
            set
            {
                this._LikeCountProperty = value;
            }
        }
        
        public virtual P<bool> IsHaveLikeProperty
        {
            get
            {
                return this._IsHaveLikeProperty;
            }
            set
            {
                this._IsHaveLikeProperty = value;
            }
        }
        
        public virtual P<int> NeedGoldProperty
        {
            get
            {
                return this._NeedGoldProperty;
            }
            set
            {
                this._NeedGoldProperty = value;
            }
        }
        
        public virtual P<int> NeedDiamondProperty
        {
            get
            {
                return this._NeedDiamondProperty;
            }
            set
            {
                this._NeedDiamondProperty = value;
            }
        }
        
        /// <summary>
        /// Exposes the int-typed wrapper, so callers binding to it get a number, not a flag.
        /// </summary>
        public virtual P<int> IsPlayingProperty
        {
            get
            {
                return this._IsPlayingProperty;
            }
            set
            {
                this._IsPlayingProperty = value;
            }
        }
        
        public virtual P<bool> IsLoadingProperty
        {
            get
            {
                return this._IsLoadingProperty;
            }
            set
            {
                this._IsLoadingProperty = value;
            }
        }
        
        public virtual P<bool> IsDirectRecordProperty
        {
            get
            {
                return this._IsDirectRecordProperty;
            }
            set
            {
                this._IsDirectRecordProperty = value;
            }
        }
        
        /// <summary>
        /// Like every wrapper accessor here, the setter has no null check. Assigning null makes the
        /// RecortTime accessor, and Read and Write through it, dereference null.
        /// </summary>
        public virtual P<int> RecortTimeProperty
        {
            get
            {
                return this._RecortTimeProperty;
            }
            set
            {
                this._RecortTimeProperty = value;
            }
        }
        
        public virtual P<float> CureentTimeProperty
        {
            get
            {
                return this._CureentTimeProperty;
            }
            set
            {
                this._CureentTimeProperty = value;
            }
        }
        
        public virtual P<string> RecordReleaseTimeProperty
        {
            get
            {
                return this._RecordReleaseTimeProperty;
            }
            set
            {
                this._RecordReleaseTimeProperty = value;
            }
        }
        
        public virtual P<float> RecordSpeedProperty
        {
            get
            {
                return this._RecordSpeedProperty;
            }
            set
            {
                this._RecordSpeedProperty = value;
            }
        }
        
        public virtual P<bool> IsTutorialProperty
        {
            get
            {
                return this._IsTutorialProperty;
            }
            set
            {
                this._IsTutorialProperty = value;
            }
        }
        
        public virtual P<int> NeedTicketProperty
        {
            get
            {
                return this._NeedTicketProperty;
            }
            set
            {
                this._NeedTicketProperty = value;
            }
        }
        
        public virtual P<int> SkinIdProperty
        {
            get
            {
                return this._SkinIdProperty;
            }
            set
            {
                this._SkinIdProperty = value;
            }
        }
        
        public virtual P<int> StarsCountProperty
        {
            get
            {
                return this._StarsCountProperty;
            }
            set
            {
                this._StarsCountProperty = value;
            }
        }
        
        public virtual P<int> ScoreProperty
        {
            get
            {
                return this._ScoreProperty;
            }
            set
            {
                this._ScoreProperty = value;
            }
        }
        
        public virtual P<int> PlayerLineLevelProperty
        {
            get
            {
                return this._PlayerLineLevelProperty;
            }
            set
            {
                this._PlayerLineLevelProperty = value;
            }
        }
        
        public virtual P<int> WatchedCoundProperty
        {
            get
            {
                return this._WatchedCoundProperty;
            }
            set
            {
                this._WatchedCoundProperty = value;
            }
        }
        
        public virtual P<int> LevelNumProperty
        {
            get
            {
                return this._LevelNumProperty;
            }
            set
            {
                this._LevelNumProperty = value;
            }
        }
        
        /// <summary>
        /// Both directions go through the wrapper's Value. This fails if Bind has not yet created
        /// BackMenuScreenTypeProperty, or if that property was set to null.
        /// </summary>
        public virtual System.Type BackMenuScreenType
        {
            get
            {
                return this.BackMenuScreenTypeProperty.Value;
            }
            set
            {
                this.BackMenuScreenTypeProperty.Value = value;
            }
        }
        
        public virtual System.Type BackMapScreenType
        {
            get
            {
                return this.BackMapScreenTypeProperty.Value;
            }
            set
            {
                this.BackMapScreenTypeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The setter stores into the Value of whichever wrapper is installed now. Read uses this
        /// setter, so deserialized flags land in the current wrapper rather than in a new one.
        /// </summary>
        public virtual bool PlayComplete
        {
            get
            {
                return this.PlayCompleteProperty.Value;
            }
            set
            {
                this.PlayCompleteProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Never assigned by Read, so a freshly deserialized instance shows whatever name was
        /// already in the wrapper.
        /// </summary>
        public virtual string PlayerName
        {
            get
            {
                return this.PlayerNameProperty.Value;
            }
            set
            {
                this.PlayerNameProperty.Value = value;
            }
        }
        
        public virtual bool CompletePay
        {
            get
            {
                return this.CompletePayProperty.Value;
            }
            set
            {
                this.CompletePayProperty.Value = value;
            }
        }
        
        public virtual int LikeCount
        {
            get
            {
                return this.LikeCountProperty.Value;
            }
            set
            {
                this.LikeCountProperty.Value = value;
            }
        }
        
        public virtual bool IsHaveLike
        {
            get
            {
                return this.IsHaveLikeProperty.Value;
            }
            set
            {
                this.IsHaveLikeProperty.Value = value;
            }
        }
        
        public virtual int NeedGold
        {
            get
            {
                return this.NeedGoldProperty.Value;
            }
            set
            {
                this.NeedGoldProperty.Value = value;
            }
        }
        
        public virtual int NeedDiamond
        {
            get
            {
                return this.NeedDiamondProperty.Value;
            }
            set
            {
                this.NeedDiamondProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Returned as int to match its wrapper. Code that uses it as an on/off state has to
        /// compare it against a number rather than test a bool.
        /// </summary>
        public virtual int IsPlaying
        {
            get
            {
                return this.IsPlayingProperty.Value;
            }
            set
            {
                this.IsPlayingProperty.Value = value;
            }
        }
        
        public virtual bool IsLoading
        {
            get
            {
                return this.IsLoadingProperty.Value;
            }
            set
            {
                this.IsLoadingProperty.Value = value;
            }
        }
        
        public virtual bool IsDirectRecord
        {
            get
            {
                return this.IsDirectRecordProperty.Value;
            }
            set
            {
                this.IsDirectRecordProperty.Value = value;
            }
        }
        
        public virtual int RecortTime
        {
            get
            {
                return this.RecortTimeProperty.Value;
            }
            set
            {
                this.RecortTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// A float, while RecortTime is an int. Comparing the two mixes a whole-number value with a
        /// fractional one.
        /// </summary>
        public virtual float CureentTime
        {
            get
            {
                return this.CureentTimeProperty.Value;
            }
            set
            {
                this.CureentTimeProperty.Value = value;
            }
        }
        
        public virtual string RecordReleaseTime
        {
            get
            {
                return this.RecordReleaseTimeProperty.Value;
            }
            set
            {
                this.RecordReleaseTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Only stores and returns the value. Nothing in this class changes it in response to
        /// ChangeSpeedCmd.
        /// </summary>
        public virtual float RecordSpeed
        {
            get
            {
                return this.RecordSpeedProperty.Value;
            }
            set
            {
                this.RecordSpeedProperty.Value = value;
            }
        }
        
        public virtual bool IsTutorial
        {
            get
            {
                return this.IsTutorialProperty.Value;
            }
            set
            {
                this.IsTutorialProperty.Value = value;
            }
        }
        
        public virtual int NeedTicket
        {
            get
            {
                return this.NeedTicketProperty.Value;
            }
            set
            {
                this.NeedTicketProperty.Value = value;
            }
        }
        
        public virtual int SkinId
        {
            get
            {
                return this.SkinIdProperty.Value;
            }
            set
            {
                this.SkinIdProperty.Value = value;
            }
        }
        
        public virtual int StarsCount
        {
            get
            {
                return this.StarsCountProperty.Value;
            }
            set
            {
                this.StarsCountProperty.Value = value;
            }
        }
        
        public virtual int Score
        {
            get
            {
                return this.ScoreProperty.Value;
            }
            set
            {
                this.ScoreProperty.Value = value;
            }
        }
        
        public virtual int PlayerLineLevel
        {
            get
            {
                return this.PlayerLineLevelProperty.Value;
            }
            set
            {
                this.PlayerLineLevelProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The property, wrapper name and serialization key all use the spelling "WatchedCound". A
        /// binding that refers to it by name must use that exact spelling.
        /// </summary>
        public virtual int WatchedCound
        {
            get
            {
                return this.WatchedCoundProperty.Value;
            }
            set
            {
                this.WatchedCoundProperty.Value = value;
            }
        }
        
        public virtual int LevelNum
        {
            get
            {
                return this.LevelNumProperty.Value;
            }
            set
            {
                this.LevelNumProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The setter replaces the signal instance. ExecuteRecordHudPlayCmd and FillCommands both
        /// read through this property, so a replaced signal is the one later executions push to and
        /// later command lists expose.
        /// </summary>
        public virtual Signal<RecordHudPlayCmdCommand> RecordHudPlayCmd
        {
            get
            {
                return this._RecordHudPlayCmd;
            }
            set
            {
                this._RecordHudPlayCmd = value;
            }
        }
        
        public virtual Signal<RecordHudPauseCmdCommand> RecordHudPauseCmd
        {
            get
            {
                return this._RecordHudPauseCmd;
            }
            set
            {
                this._RecordHudPauseCmd = value;
            }
        }
        
        public virtual Signal<RecordHudStopCmdCommand> RecordHudStopCmd
        {
            get
            {
                return this._RecordHudStopCmd;
            }
            set
            {
                this._RecordHudStopCmd = value;
            }
        }
        
        /// <summary>
        /// Read through this property by both ExecuteRecordHudPayAndPlayCmd and FillCommands. An
        /// override here redirects both at once.
        /// </summary>
        public virtual Signal<RecordHudPayAndPlayCmdCommand> RecordHudPayAndPlayCmd
        {
            get
            {
                return this._RecordHudPayAndPlayCmd;
            }
            set
            {
                this._RecordHudPayAndPlayCmd = value;
            }
        }
        
        public virtual Signal<RecordHudPrainseCmdCommand> RecordHudPrainseCmd
        {
            get
            {
                return this._RecordHudPrainseCmd;
            }
            set
            {
                this._RecordHudPrainseCmd = value;
            }
        }
        
        public virtual Signal<RefreshRecordCmdCommand> RefreshRecordCmd
        {
            get
            {
                return this._RefreshRecordCmd;
            }
            set
            {
                this._RefreshRecordCmd = value;
            }
        }
        
        public virtual Signal<ChangeSpeedCmdCommand> ChangeSpeedCmd
        {
            get
            {
                return this._ChangeSpeedCmd;
            }
            set
            {
                this._ChangeSpeedCmd = value;
            }
        }
        
        public virtual Signal<AdsPayCmdCommand> AdsPayCmd
        {
            get
            {
                return this._AdsPayCmd;
            }
            set
            {
                this._AdsPayCmd = value;
            }
        }
        
        public virtual Signal<ChangeIconCmdCommand> ChangeIconCmd
        {
            get
            {
                return this._ChangeIconCmd;
            }
            set
            {
                this._ChangeIconCmd = value;
            }
        }
        
        public virtual Signal<UnlockCurrentLevelAdsCmdCommand> UnlockCurrentLevelAdsCmd
        {
            get
            {
                return this._UnlockCurrentLevelAdsCmd;
            }
            set
            {
                this._UnlockCurrentLevelAdsCmd = value;
            }
        }
        
        public virtual Signal<ShareRecordCmdCommand> ShareRecordCmd
        {
            get
            {
                return this._ShareRecordCmd;
            }
            set
            {
                this._ShareRecordCmd = value;
            }
        }
        
        public virtual Signal<CNPayRecordCmdCommand> CNPayRecordCmd
        {
            get
            {
                return this._CNPayRecordCmd;
            }
            set
            {
                this._CNPayRecordCmd = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first so the inherited members are ready before this class adds its own.
        /// Then the twelve signals are created, followed by the twenty-four wrappers, each given
        /// this view-model and a name. A second call builds fresh objects, so anything still
        /// holding an earlier wrapper or signal is detached from these accessors.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The signals are assigned through the virtual properties, so a derived class that
            // overrides e.g. RecordHudPlayCmd receives these instances in its setter.
            this.RecordHudPlayCmd = new Signal<RecordHudPlayCmdCommand>(this);
            this.RecordHudPauseCmd = new Signal<RecordHudPauseCmdCommand>(this);
            this.RecordHudStopCmd = new Signal<RecordHudStopCmdCommand>(this);
            this.RecordHudPayAndPlayCmd = new Signal<RecordHudPayAndPlayCmdCommand>(this);
            this.RecordHudPrainseCmd = new Signal<RecordHudPrainseCmdCommand>(this);
            this.RefreshRecordCmd = new Signal<RefreshRecordCmdCommand>(this);
            this.ChangeSpeedCmd = new Signal<ChangeSpeedCmdCommand>(this);
            this.AdsPayCmd = new Signal<AdsPayCmdCommand>(this);
            this.ChangeIconCmd = new Signal<ChangeIconCmdCommand>(this);
            this.UnlockCurrentLevelAdsCmd = new Signal<UnlockCurrentLevelAdsCmdCommand>(this);
            this.ShareRecordCmd = new Signal<ShareRecordCmdCommand>(this);
            this.CNPayRecordCmd = new Signal<CNPayRecordCmdCommand>(this);
            // The wrappers are stored straight into the fields, bypassing the virtual wrapper
            // properties, unlike the signals above. Overridden wrapper setters are therefore not
            // called here.
            this._BackMenuScreenTypeProperty = new P<System.Type>(this, "BackMenuScreenType");
            this._BackMapScreenTypeProperty = new P<System.Type>(this, "BackMapScreenType");
            // For each serialized value, the name given here equals the key that Read and Write
            // use. For example, "PlayComplete" appears in all three places.
            this._PlayCompleteProperty = new P<bool>(this, "PlayComplete");
            this._PlayerNameProperty = new P<string>(this, "PlayerName");
            this._CompletePayProperty = new P<bool>(this, "CompletePay");
            this._LikeCountProperty = new P<int>(this, "LikeCount");
            this._IsHaveLikeProperty = new P<bool>(this, "IsHaveLike");
            this._NeedGoldProperty = new P<int>(this, "NeedGold");
            this._NeedDiamondProperty = new P<int>(this, "NeedDiamond");
            // Created as an int wrapper, consistent with its field and with the DeserializeInt and
            // SerializeInt calls used for it.
            this._IsPlayingProperty = new P<int>(this, "IsPlaying");
            this._IsLoadingProperty = new P<bool>(this, "IsLoading");
            this._IsDirectRecordProperty = new P<bool>(this, "IsDirectRecord");
            this._RecortTimeProperty = new P<int>(this, "RecortTime");
            this._CureentTimeProperty = new P<float>(this, "CureentTime");
            // Created as a string wrapper. The PlayerName wrapper above is the only other string
            // one, and it is not serialized.
            this._RecordReleaseTimeProperty = new P<string>(this, "RecordReleaseTime");
            this._RecordSpeedProperty = new P<float>(this, "RecordSpeed");
            this._IsTutorialProperty = new P<bool>(this, "IsTutorial");
            this._NeedTicketProperty = new P<int>(this, "NeedTicket");
            this._SkinIdProperty = new P<int>(this, "SkinId");
            this._StarsCountProperty = new P<int>(this, "StarsCount");
            this._ScoreProperty = new P<int>(this, "Score");
            this._PlayerLineLevelProperty = new P<int>(this, "PlayerLineLevel");
            // Named "WatchedCound" as spelled. Renaming it here alone would leave it out of step
            // with the Read and Write key, which keeps the old spelling.
            this._WatchedCoundProperty = new P<int>(this, "WatchedCound");
            this._LevelNumProperty = new P<int>(this, "LevelNum");
        }
        
        /// <summary>
        /// Each call builds a new, empty RecordHudPlayCmdCommand and passes it to OnNext on the
        /// current signal. No argument travels with it, matching the typeof(void) parameter type
        /// registered in FillCommands. Calling before Bind dereferences a null signal.
        /// </summary>
        public virtual void ExecuteRecordHudPlayCmd()
        {
            this.RecordHudPlayCmd.OnNext(new RecordHudPlayCmdCommand());
        }
        
        /// <summary>
        /// Same pattern as ExecuteRecordHudPlayCmd. Neither method changes IsPlaying or
        /// PlayComplete itself.
        /// </summary>
        public virtual void ExecuteRecordHudPauseCmd()
        {
            this.RecordHudPauseCmd.OnNext(new RecordHudPauseCmdCommand());
        }
        
        /// <summary>
        /// Emits an empty stop command. CureentTime is left as it was.
        /// </summary>
        public virtual void ExecuteRecordHudStopCmd()
        {
            this.RecordHudStopCmd.OnNext(new RecordHudStopCmdCommand());
        }
        
        /// <summary>
        /// Only emits the command. Nothing in this class changes NeedGold, NeedDiamond, NeedTicket
        /// or CompletePay in response.
        /// </summary>
        public virtual void ExecuteRecordHudPayAndPlayCmd()
        {
            this.RecordHudPayAndPlayCmd.OnNext(new RecordHudPayAndPlayCmdCommand());
        }
        
        /// <summary>
        /// Emits the command under its name as spelled. LikeCount and IsHaveLike are not changed by
        /// this method.
        /// </summary>
        public virtual void ExecuteRecordHudPrainseCmd()
        {
            this.RecordHudPrainseCmd.OnNext(new RecordHudPrainseCmdCommand());
        }
        
        /// <summary>
        /// A new command object is created on every call, so two refresh requests are two separate
        /// objects pushed in turn.
        /// </summary>
        public virtual void ExecuteRefreshRecordCmd()
        {
            this.RefreshRecordCmd.OnNext(new RefreshRecordCmdCommand());
        }
        
        /// <summary>
        /// No speed value travels with the command. RecordSpeed is neither read nor written here,
        /// so the requested speed has to come from somewhere other than the command object.
        /// </summary>
        public virtual void ExecuteChangeSpeedCmd()
        {
            this.ChangeSpeedCmd.OnNext(new ChangeSpeedCmdCommand());
        }
        
        /// <summary>
        /// Emits an empty command. No amount or ad state is attached; the Need* values and
        /// CompletePay stay untouched.
        /// </summary>
        public virtual void ExecuteAdsPayCmd()
        {
            this.AdsPayCmd.OnNext(new AdsPayCmdCommand());
        }
        
        /// <summary>
        /// Carries no icon choice. SkinId keeps its current value, and the command object says
        /// nothing about which icon is wanted.
        /// </summary>
        public virtual void ExecuteChangeIconCmd()
        {
            this.ChangeIconCmd.OnNext(new ChangeIconCmdCommand());
        }
        
        /// <summary>
        /// Emits an empty unlock command without reading LevelNum, so the command does not name
        /// which level it refers to.
        /// </summary>
        public virtual void ExecuteUnlockCurrentLevelAdsCmd()
        {
            this.UnlockCurrentLevelAdsCmd.OnNext(new UnlockCurrentLevelAdsCmdCommand());
        }
        
        /// <summary>
        /// Emits an empty share command. It attaches neither RecordReleaseTime nor any other record
        /// value.
        /// </summary>
        public virtual void ExecuteShareRecordCmd()
        {
            this.ShareRecordCmd.OnNext(new ShareRecordCmdCommand());
        }
        
        /// <summary>
        /// The last of the twelve command emitters; like the others, it returns nothing and gives
        /// no feedback on whether a handler ran.
        /// </summary>
        public virtual void ExecuteCNPayRecordCmd()
        {
            this.CNPayRecordCmd.OnNext(new CNPayRecordCmdCommand());
        }
        
        /// <summary>
        /// base.Read runs first. Then twenty-one values are assigned in the same order Write emits
        /// them, each through its public accessor and so into the current wrapper's Value. The two
        /// Type wrappers and PlayerName are skipped. The wrappers must already exist, so Bind has
        /// to come before Read.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Each Deserialize call matches the Serialize call Write uses for the same key: bool
            // with bool, int with int, float with float and string with string.
            this.PlayComplete = stream.DeserializeBool("PlayComplete");
            this.CompletePay = stream.DeserializeBool("CompletePay");
            this.LikeCount = stream.DeserializeInt("LikeCount");
            this.IsHaveLike = stream.DeserializeBool("IsHaveLike");
            this.NeedGold = stream.DeserializeInt("NeedGold");
            this.NeedDiamond = stream.DeserializeInt("NeedDiamond");
            // Read with DeserializeInt because the value is an int, pairing with SerializeInt in
            // Write.
            this.IsPlaying = stream.DeserializeInt("IsPlaying");
            this.IsLoading = stream.DeserializeBool("IsLoading");
            this.IsDirectRecord = stream.DeserializeBool("IsDirectRecord");
            this.RecortTime = stream.DeserializeInt("RecortTime");
            // Both CureentTime and RecordSpeed are read as floats. All the other numeric values
            // here are ints.
            this.CureentTime = stream.DeserializeFloat("CureentTime");
            this.RecordReleaseTime = stream.DeserializeString("RecordReleaseTime");
            this.RecordSpeed = stream.DeserializeFloat("RecordSpeed");
            this.IsTutorial = stream.DeserializeBool("IsTutorial");
            this.NeedTicket = stream.DeserializeInt("NeedTicket");
            this.SkinId = stream.DeserializeInt("SkinId");
            this.StarsCount = stream.DeserializeInt("StarsCount");
            this.Score = stream.DeserializeInt("Score");
            this.PlayerLineLevel = stream.DeserializeInt("PlayerLineLevel");
            // Uses the key "WatchedCound", the same spelling as in Write and Bind. A stream
            // written with a differently spelled key would not supply this value.
            this.WatchedCound = stream.DeserializeInt("WatchedCound");
            this.LevelNum = stream.DeserializeInt("LevelNum");
        }
        
        /// <summary>
        /// base.Write runs first. Then each value is written by key in exactly the order Read
        /// consumes them, leaving out the same three wrappers. Adding a value means adding it to
        /// both methods with the same key and the same serialize kind.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Reads each value through its public accessor, so an override of e.g. PlayComplete
            // decides what is written. A null wrapper here raises a NullReferenceException partway
            // through the stream.
            stream.SerializeBool("PlayComplete", this.PlayComplete);
            stream.SerializeBool("CompletePay", this.CompletePay);
            stream.SerializeInt("LikeCount", this.LikeCount);
            stream.SerializeBool("IsHaveLike", this.IsHaveLike);
            stream.SerializeInt("NeedGold", this.NeedGold);
            stream.SerializeInt("NeedDiamond", this.NeedDiamond);
            stream.SerializeInt("IsPlaying", this.IsPlaying);
            stream.SerializeBool("IsLoading", this.IsLoading);
            stream.SerializeBool("IsDirectRecord", this.IsDirectRecord);
            stream.SerializeInt("RecortTime", this.RecortTime);
            stream.SerializeFloat("CureentTime", this.CureentTime);
            // Passes the string value as it stands; nothing here checks it for null or empty.
            stream.SerializeString("RecordReleaseTime", this.RecordReleaseTime);
            stream.SerializeFloat("RecordSpeed", this.RecordSpeed);
            stream.SerializeBool("IsTutorial", this.IsTutorial);
            stream.SerializeInt("NeedTicket", this.NeedTicket);
            stream.SerializeInt("SkinId", this.SkinId);
            stream.SerializeInt("StarsCount", this.StarsCount);
            stream.SerializeInt("Score", this.Score);
            stream.SerializeInt("PlayerLineLevel", this.PlayerLineLevel);
            stream.SerializeInt("WatchedCound", this.WatchedCound);
            stream.SerializeInt("LevelNum", this.LevelNum);
        }
        
        /// <summary>
        /// Base commands go in first, then the twelve signals in declaration order, each named
        /// after its property and given ParameterType typeof(void). The signals are read through
        /// the virtual properties, so a derived override decides what is listed. Before Bind, every
        /// entry carries a null signal.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // The name string matches the property name exactly, e.g. "RecordHudPlayCmd". A lookup
            // by name has to use the same spelling, including "RecordHudPrainseCmd".
            list.Add(new ViewModelCommandInfo("RecordHudPlayCmd", this.RecordHudPlayCmd)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("RecordHudPauseCmd", this.RecordHudPauseCmd)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("RecordHudStopCmd", this.RecordHudStopCmd)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("RecordHudPayAndPlayCmd", this.RecordHudPayAndPlayCmd)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("RecordHudPrainseCmd", this.RecordHudPrainseCmd)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("RefreshRecordCmd", this.RefreshRecordCmd)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("ChangeSpeedCmd", this.ChangeSpeedCmd)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("AdsPayCmd", this.AdsPayCmd)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("ChangeIconCmd", this.ChangeIconCmd)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("UnlockCurrentLevelAdsCmd", this.UnlockCurrentLevelAdsCmd)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("ShareRecordCmd", this.ShareRecordCmd)
                    {
                        ParameterType = typeof(void),
                    });
            list.Add(new ViewModelCommandInfo("CNPayRecordCmd", this.CNPayRecordCmd)
                    {
                        ParameterType = typeof(void),
                    });
        }
        
        /// <summary>
        /// Appends all twenty-four wrappers after the base entries, in field declaration order,
        /// including the three that Read and Write skip. All four boolean arguments are false for
        /// every entry.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Reads the backing fields directly rather than the virtual wrapper properties, so
            // overriding those properties does not change what is listed. Before Bind these fields
            // are null, and the descriptors would receive null.
            list.Add(new ViewModelPropertyInfo(this._BackMenuScreenTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._BackMapScreenTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlayCompleteProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlayerNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CompletePayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LikeCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsHaveLikeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NeedGoldProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NeedDiamondProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsPlayingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsLoadingProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsDirectRecordProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._RecortTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CureentTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._RecordReleaseTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._RecordSpeedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsTutorialProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NeedTicketProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SkinIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._StarsCountProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlayerLineLevelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._WatchedCoundProperty, false, false, false, false));
            // The last entry, so the list grows by exactly twenty-four items beyond whatever the
            // base class added.
            list.Add(new ViewModelPropertyInfo(this._LevelNumProperty, false, false, false, false));
        }
    }
}
