/*
 * Gives a leaderboard screen, built on the uFrame MVVM library, its bindable state and command
 * streams: thirteen reactive properties, two LeaderboardEntry collections and twenty-five command
 * signals. None of these objects exist until Bind runs. Bind calls the base Bind and then creates
 * each signal, property and collection, and the value accessors, the Execute methods, Read and
 * Write all need it to have run. Each Execute method builds a command object and pushes it into
 * its signal with OnNext; the subscribers do the actual handling. Write and Read persist a fixed
 * subset of values under matching string keys, and include the three nested screen view models
 * only in deep serialization. FillCommands and FillProperties describe the signals and properties
 * to the framework by name, parameter type and flags.
 */
namespace RenleDor.AEX
{
    /// <summary>
    /// Extends MenuCommonScreenViewModel. Each override here (Bind, Read, Write, FillCommands,
    /// FillProperties) calls the base version first, so base members are bound, serialized and
    /// listed ahead of the ones added in this class. Every property and Execute method is public
    /// virtual, so a subclass can replace any single accessor or command sender without touching
    /// the rest.
    /// </summary>
    public class LeaderboardScreenViewModelBase : RenleDor.AEX.MenuCommonScreenViewModel
    {

        /// <summary>
        /// Reactive wrapper for LevelName. Like every P field below, it is null from construction
        /// until Bind assigns it. It is the only string property here, and neither Write nor Read
        /// handles it, so LevelName is not carried through serialization.
        /// </summary>
        private uFrame.MVVM.P<string> _LevelNameProperty;

        /// <summary>
        /// LevelStarCount, LevelScore, FriendRank and ServiceRank are the four int properties.
        /// Write stores each with SerializeInt, and Read restores each with DeserializeInt under
        /// the same key.
        /// </summary>
        private uFrame.MVVM.P<int> _LevelStarCountProperty;

        private uFrame.MVVM.P<int> _LevelScoreProperty;

        private uFrame.MVVM.P<int> _FriendRankProperty;

        private uFrame.MVVM.P<int> _ServiceRankProperty;

        /// <summary>
        /// IsLoading, IsLoadingUp and IsLoadingDown are three independent bool properties. Nothing
        /// in this class sets one from another, so any rule tying them together belongs to the code
        /// that assigns them.
        /// </summary>
        private uFrame.MVVM.P<bool> _IsLoadingProperty;

        private uFrame.MVVM.P<bool> _IsLoadingUpProperty;

        private uFrame.MVVM.P<bool> _IsLoadingDownProperty;

        /// <summary>
        /// The three screen fields hold other view models rather than plain values. They are the
        /// only entries registered with the first flag set in FillProperties, and the only ones
        /// that Write and Read handle conditionally on DeepSerialize.
        /// </summary>
        private uFrame.MVVM.P<WinScreenViewModel> _WinScreenProperty;

        private uFrame.MVVM.P<LoseScreenViewModel> _LoseScreenProperty;

        private uFrame.MVVM.P<StartScreenViewModel> _StartScreenProperty;

        /// <summary>
        /// Holds a System.Type. The only other member here that deals in System.Type is the
        /// LeaderBoardRightSwitchCmd argument, and nothing in this class copies one into the other.
        /// Write and Read skip this property.
        /// </summary>
        private uFrame.MVVM.P<System.Type> _CurrentScreenTypeProperty;

        /// <summary>
        /// Serialized after the deep-serialized block in both Write and Read, outside any
        /// DeepSerialize check, so it is written and read in shallow and deep passes alike.
        /// </summary>
        private uFrame.MVVM.P<bool> _SuccessLinkFacebookProperty;

        /// <summary>
        /// The two LeaderboardEntry collections are created by Bind and flagged as collections in
        /// FillProperties. Write and Read do not touch them, so their items are not part of the
        /// serialized state.
        /// </summary>
        private uFrame.MVVM.ModelCollection<LeaderboardEntry> _LeaderboardFriendsData;

        private uFrame.MVVM.ModelCollection<LeaderboardEntry> _LeaderboardServiceAroundData;

        /// <summary>
        /// Each Signal field carries exactly one command type. Bind installs them through the
        /// public property setters, whereas it assigns the P and collection fields directly. A
        /// subclass that overrides a signal setter therefore sees that assignment, but would not
        /// see the property ones.
        /// </summary>
        private uFrame.MVVM.Signal<UpdateLeaderboardDataCommand> _UpdateLeaderboardData;

        private uFrame.MVVM.Signal<ClickPlayButtonCmdCommand> _ClickPlayButtonCmd;

        /// <summary>
        /// LearderBoard_PlayRecord and LeaderboardToPlayRecord are separate signals with separate
        /// command types. Only LeaderboardToPlayRecord is fed by an Execute overload that takes a
        /// ready-made command object.
        /// </summary>
        private uFrame.MVVM.Signal<LearderBoard_PlayRecordCommand> _LearderBoard_PlayRecord;

        private uFrame.MVVM.Signal<LeaderBoardLockSelfCommand> _LeaderBoardLockSelf;

        private uFrame.MVVM.Signal<UpdateLeaderBoardUpDataCommand> _UpdateLeaderBoardUpData;

        private uFrame.MVVM.Signal<UpdateLeaderBoardDownDataCommand> _UpdateLeaderBoardDownData;

        private uFrame.MVVM.Signal<LinkFacebookCmdCommand> _LinkFacebookCmd;

        /// <summary>
        /// The only signal whose command carries a System.Type argument.
        /// </summary>
        private uFrame.MVVM.Signal<LeaderBoardRightSwitchCmdCommand> _LeaderBoardRightSwitchCmd;

        /// <summary>
        /// This signal and the next both carry a ListProperty argument. Their Execute methods pass
        /// it through unchanged.
        /// </summary>
        private uFrame.MVVM.Signal<CreateLeaderboardAroundListCmdCommand> _CreateLeaderboardAroundListCmd;

        private uFrame.MVVM.Signal<CreateLeaderboardFriendListCmdCommand> _CreateLeaderboardFriendListCmd;

        private uFrame.MVVM.Signal<LeaderboardToPlayRecordCommand> _LeaderboardToPlayRecord;

        private uFrame.MVVM.Signal<ClearLeaderboardDataCmdCommand> _ClearLeaderboardDataCmd;

        /// <summary>
        /// Carries an int argument. This is the only signal with an int parameter type.
        /// </summary>
        private uFrame.MVVM.Signal<ClearStageDataCmdCommand> _ClearStageDataCmd;

        private uFrame.MVVM.Signal<RefreshLeaderboardHaveShowedCmdCommand> _RefreshLeaderboardHaveShowedCmd;

        private uFrame.MVVM.Signal<QuickFoldLeaderboardCmdCommand> _QuickFoldLeaderboardCmd;

        /// <summary>
        /// Carries a bool argument. It is set from ExecuteUnfoldLeaderboardWithAnimCmd.
        /// </summary>
        private uFrame.MVVM.Signal<UnfoldLeaderboardWithAnimCmdCommand> _UnfoldLeaderboardWithAnimCmd;

        private uFrame.MVVM.Signal<GetOneOtherPlayerRecordButtonPosCmdCommand> _GetOneOtherPlayerRecordButtonPosCmd;

        private uFrame.MVVM.Signal<UpdateLeaderboardTopCmdCommand> _UpdateLeaderboardTopCmd;

        private uFrame.MVVM.Signal<UpdateLeaderboardTopDownCmdCommand> _UpdateLeaderboardTopDownCmd;

        private uFrame.MVVM.Signal<ClearServiceDataCmdCommand> _ClearServiceDataCmd;

        private uFrame.MVVM.Signal<ClearFriendDataCmdCommand> _ClearFriendDataCmd;

        private uFrame.MVVM.Signal<UpdateLeaderboardServiceAroundDataCmdCommand> _UpdateLeaderboardServiceAroundDataCmd;

        private uFrame.MVVM.Signal<LeaderboardScreenFriendToTopCmdCommand> _LeaderboardScreenFriendToTopCmd;

        private uFrame.MVVM.Signal<LeaderboardScreenFriendToSelfCmdCommand> _LeaderboardScreenFriendToSelfCmd;

        /// <summary>
        /// Last of the twenty-five signals. Bind, FillCommands and the Execute methods all handle
        /// the signals in this same declaration order.
        /// </summary>
        private uFrame.MVVM.Signal<ShowLeaderboardSelfOrTopButtonCmdCommand> _ShowLeaderboardSelfOrTopButtonCmd;

        /// <summary>
        /// Only hands the event aggregator to the base constructor. It creates no properties,
        /// collections or signals, so a new instance has every backing field null until Bind is
        /// called.
        /// </summary>
        public LeaderboardScreenViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        /// <summary>
        /// The setter replaces the whole reactive object, not its value. Anything already
        /// subscribed to the old object keeps listening to that one, and a later Bind call replaces
        /// the field once more.
        /// </summary>
        public virtual uFrame.MVVM.P<string> LevelNameProperty
        {
            get
            {
                return this._LevelNameProperty;
            }
            set
            {
                this._LevelNameProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> LevelStarCountProperty
        {
            get
            {
                return this._LevelStarCountProperty;
            }
            set
            {
                this._LevelStarCountProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> LevelScoreProperty
        {
            get
            {
                return this._LevelScoreProperty;
            }
            set
            {
                this._LevelScoreProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> FriendRankProperty
        {
            get
            {
                return this._FriendRankProperty;
            }
            set
            {
                this._FriendRankProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> ServiceRankProperty
        {
            get
            {
                return this._ServiceRankProperty;
            }
            set
            {
                this._ServiceRankProperty = value;
            }
        }

        /// <summary>
        /// Exposes the reactive object so bindings can subscribe to it; the plain bool IsLoading
        /// further down reads and writes its Value.
        /// </summary>
        public virtual uFrame.MVVM.P<bool> IsLoadingProperty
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

        public virtual uFrame.MVVM.P<bool> IsLoadingUpProperty
        {
            get
            {
                return this._IsLoadingUpProperty;
            }
            set
            {
                this._IsLoadingUpProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> IsLoadingDownProperty
        {
            get
            {
                return this._IsLoadingDownProperty;
            }
            set
            {
                this._IsLoadingDownProperty = value;
            }
        }

        /// <summary>
        /// The reactive wrapper around a nested WinScreenViewModel. Replacing it here does not
        /// change what FillProperties registers, because FillProperties reads the backing field
        /// directly.
        /// </summary>
        public virtual uFrame.MVVM.P<WinScreenViewModel> WinScreenProperty
        {
            get
            {
                return this._WinScreenProperty;
            }
            set
            {
                this._WinScreenProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<LoseScreenViewModel> LoseScreenProperty
        {
            get
            {
                return this._LoseScreenProperty;
            }
            set
            {
                this._LoseScreenProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<StartScreenViewModel> StartScreenProperty
        {
            get
            {
                return this._StartScreenProperty;
            }
            set
            {
                this._StartScreenProperty = value;
            }
        }

        /// <summary>
        /// The wrapper for CurrentScreenType. It is created in Bind and listed in FillProperties,
        /// but Write and Read never go through it.
        /// </summary>
        public virtual uFrame.MVVM.P<System.Type> CurrentScreenTypeProperty
        {
            get
            {
                return this._CurrentScreenTypeProperty;
            }
            set
            {
                this._CurrentScreenTypeProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> SuccessLinkFacebookProperty
        {
            get
            {
                return this._SuccessLinkFacebookProperty;
            }
            set
            {
                this._SuccessLinkFacebookProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes through LevelNameProperty.Value. Before Bind, the wrapper is null and
        /// either access throws NullReferenceException, unless a subclass override of
        /// LevelNameProperty supplies an object. The same holds for every value accessor below.
        /// </summary>
        public virtual string LevelName
        {
            get
            {
                return this.LevelNameProperty.Value;
            }
            set
            {
                this.LevelNameProperty.Value = value;
            }
        }

        /// <summary>
        /// Passes the value straight to the wrapper without clamping, so any int, including
        /// negatives, is stored and later serialized as is.
        /// </summary>
        public virtual int LevelStarCount
        {
            get
            {
                return this.LevelStarCountProperty.Value;
            }
            set
            {
                this.LevelStarCountProperty.Value = value;
            }
        }

        public virtual int LevelScore
        {
            get
            {
                return this.LevelScoreProperty.Value;
            }
            set
            {
                this.LevelScoreProperty.Value = value;
            }
        }

        /// <summary>
        /// FriendRank and ServiceRank are unchecked ints. Zero or negative values are accepted here
        /// exactly like positive ranks.
        /// </summary>
        public virtual int FriendRank
        {
            get
            {
                return this.FriendRankProperty.Value;
            }
            set
            {
                this.FriendRankProperty.Value = value;
            }
        }

        public virtual int ServiceRank
        {
            get
            {
                return this.ServiceRankProperty.Value;
            }
            set
            {
                this.ServiceRankProperty.Value = value;
            }
        }

        /// <summary>
        /// The plain bool view of IsLoadingProperty. Read sets it from the stream, so a Read also
        /// pushes the loaded value into the reactive property.
        /// </summary>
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

        public virtual bool IsLoadingUp
        {
            get
            {
                return this.IsLoadingUpProperty.Value;
            }
            set
            {
                this.IsLoadingUpProperty.Value = value;
            }
        }

        public virtual bool IsLoadingDown
        {
            get
            {
                return this.IsLoadingDownProperty.Value;
            }
            set
            {
                this.IsLoadingDownProperty.Value = value;
            }
        }

        /// <summary>
        /// Holds a reference to another view model. A null assigned here goes straight into the
        /// property, and Write hands whatever is held to SerializeObject when DeepSerialize is set.
        /// </summary>
        public virtual WinScreenViewModel WinScreen
        {
            get
            {
                return this.WinScreenProperty.Value;
            }
            set
            {
                this.WinScreenProperty.Value = value;
            }
        }

        public virtual LoseScreenViewModel LoseScreen
        {
            get
            {
                return this.LoseScreenProperty.Value;
            }
            set
            {
                this.LoseScreenProperty.Value = value;
            }
        }

        public virtual StartScreenViewModel StartScreen
        {
            get
            {
                return this.StartScreenProperty.Value;
            }
            set
            {
                this.StartScreenProperty.Value = value;
            }
        }

        /// <summary>
        /// A System.Type value held in a reactive property. Since Write and Read skip it, after a
        /// Read it keeps whatever it held before.
        /// </summary>
        public virtual System.Type CurrentScreenType
        {
            get
            {
                return this.CurrentScreenTypeProperty.Value;
            }
            set
            {
                this.CurrentScreenTypeProperty.Value = value;
            }
        }

        /// <summary>
        /// Backed by the last P field created in Bind. It is also the last value written by Write
        /// and the last read by Read.
        /// </summary>
        public virtual bool SuccessLinkFacebook
        {
            get
            {
                return this.SuccessLinkFacebookProperty.Value;
            }
            set
            {
                this.SuccessLinkFacebookProperty.Value = value;
            }
        }

        /// <summary>
        /// Returns the collection instance itself, not a copy, so callers add and remove
        /// LeaderboardEntry items on this very object. The setter swaps the instance without moving
        /// any items from the old one.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<LeaderboardEntry> LeaderboardFriendsData
        {
            get
            {
                return this._LeaderboardFriendsData;
            }
            set
            {
                this._LeaderboardFriendsData = value;
            }
        }

        /// <summary>
        /// Same as LeaderboardFriendsData, but for the second collection. Bind gives each a new
        /// instance under its own name string.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<LeaderboardEntry> LeaderboardServiceAroundData
        {
            get
            {
                return this._LeaderboardServiceAroundData;
            }
            set
            {
                this._LeaderboardServiceAroundData = value;
            }
        }

        /// <summary>
        /// Returns null before Bind. Bind installs the signal through this setter, so a subclass
        /// override of the setter intercepts that assignment. The same is true for every signal
        /// accessor below.
        /// </summary>
        public virtual uFrame.MVVM.Signal<UpdateLeaderboardDataCommand> UpdateLeaderboardData
        {
            get
            {
                return this._UpdateLeaderboardData;
            }
            set
            {
                this._UpdateLeaderboardData = value;
            }
        }

        public virtual uFrame.MVVM.Signal<ClickPlayButtonCmdCommand> ClickPlayButtonCmd
        {
            get
            {
                return this._ClickPlayButtonCmd;
            }
            set
            {
                this._ClickPlayButtonCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<LearderBoard_PlayRecordCommand> LearderBoard_PlayRecord
        {
            get
            {
                return this._LearderBoard_PlayRecord;
            }
            set
            {
                this._LearderBoard_PlayRecord = value;
            }
        }

        public virtual uFrame.MVVM.Signal<LeaderBoardLockSelfCommand> LeaderBoardLockSelf
        {
            get
            {
                return this._LeaderBoardLockSelf;
            }
            set
            {
                this._LeaderBoardLockSelf = value;
            }
        }

        public virtual uFrame.MVVM.Signal<UpdateLeaderBoardUpDataCommand> UpdateLeaderBoardUpData
        {
            get
            {
                return this._UpdateLeaderBoardUpData;
            }
            set
            {
                this._UpdateLeaderBoardUpData = value;
            }
        }

        public virtual uFrame.MVVM.Signal<UpdateLeaderBoardDownDataCommand> UpdateLeaderBoardDownData
        {
            get
            {
                return this._UpdateLeaderBoardDownData;
            }
            set
            {
                this._UpdateLeaderBoardDownData = value;
            }
        }

        public virtual uFrame.MVVM.Signal<LinkFacebookCmdCommand> LinkFacebookCmd
        {
            get
            {
                return this._LinkFacebookCmd;
            }
            set
            {
                this._LinkFacebookCmd = value;
            }
        }

        /// <summary>
        /// The signal accessor whose command carries a System.Type. Its Execute method and its
        /// FillCommands entry both use that type.
        /// </summary>
        public virtual uFrame.MVVM.Signal<LeaderBoardRightSwitchCmdCommand> LeaderBoardRightSwitchCmd
        {
            get
            {
                return this._LeaderBoardRightSwitchCmd;
            }
            set
            {
                this._LeaderBoardRightSwitchCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<CreateLeaderboardAroundListCmdCommand> CreateLeaderboardAroundListCmd
        {
            get
            {
                return this._CreateLeaderboardAroundListCmd;
            }
            set
            {
                this._CreateLeaderboardAroundListCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<CreateLeaderboardFriendListCmdCommand> CreateLeaderboardFriendListCmd
        {
            get
            {
                return this._CreateLeaderboardFriendListCmd;
            }
            set
            {
                this._CreateLeaderboardFriendListCmd = value;
            }
        }

        /// <summary>
        /// Unlike the other signals, this one is fed by Execute(LeaderboardToPlayRecordCommand),
        /// which forwards a command the caller built, rather than by a parameterless Execute
        /// method.
        /// </summary>
        public virtual uFrame.MVVM.Signal<LeaderboardToPlayRecordCommand> LeaderboardToPlayRecord
        {
            get
            {
                return this._LeaderboardToPlayRecord;
            }
            set
            {
                this._LeaderboardToPlayRecord = value;
            }
        }

        public virtual uFrame.MVVM.Signal<ClearLeaderboardDataCmdCommand> ClearLeaderboardDataCmd
        {
            get
            {
                return this._ClearLeaderboardDataCmd;
            }
            set
            {
                this._ClearLeaderboardDataCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<ClearStageDataCmdCommand> ClearStageDataCmd
        {
            get
            {
                return this._ClearStageDataCmd;
            }
            set
            {
                this._ClearStageDataCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<RefreshLeaderboardHaveShowedCmdCommand> RefreshLeaderboardHaveShowedCmd
        {
            get
            {
                return this._RefreshLeaderboardHaveShowedCmd;
            }
            set
            {
                this._RefreshLeaderboardHaveShowedCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<QuickFoldLeaderboardCmdCommand> QuickFoldLeaderboardCmd
        {
            get
            {
                return this._QuickFoldLeaderboardCmd;
            }
            set
            {
                this._QuickFoldLeaderboardCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<UnfoldLeaderboardWithAnimCmdCommand> UnfoldLeaderboardWithAnimCmd
        {
            get
            {
                return this._UnfoldLeaderboardWithAnimCmd;
            }
            set
            {
                this._UnfoldLeaderboardWithAnimCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<GetOneOtherPlayerRecordButtonPosCmdCommand> GetOneOtherPlayerRecordButtonPosCmd
        {
            get
            {
                return this._GetOneOtherPlayerRecordButtonPosCmd;
            }
            set
            {
                this._GetOneOtherPlayerRecordButtonPosCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<UpdateLeaderboardTopCmdCommand> UpdateLeaderboardTopCmd
        {
            get
            {
                return this._UpdateLeaderboardTopCmd;
            }
            set
            {
                this._UpdateLeaderboardTopCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<UpdateLeaderboardTopDownCmdCommand> UpdateLeaderboardTopDownCmd
        {
            get
            {
                return this._UpdateLeaderboardTopDownCmd;
            }
            set
            {
                this._UpdateLeaderboardTopDownCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<ClearServiceDataCmdCommand> ClearServiceDataCmd
        {
            get
            {
                return this._ClearServiceDataCmd;
            }
            set
            {
                this._ClearServiceDataCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<ClearFriendDataCmdCommand> ClearFriendDataCmd
        {
            get
            {
                return this._ClearFriendDataCmd;
            }
            set
            {
                this._ClearFriendDataCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<UpdateLeaderboardServiceAroundDataCmdCommand> UpdateLeaderboardServiceAroundDataCmd
        {
            get
            {
                return this._UpdateLeaderboardServiceAroundDataCmd;
            }
            set
            {
                this._UpdateLeaderboardServiceAroundDataCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<LeaderboardScreenFriendToTopCmdCommand> LeaderboardScreenFriendToTopCmd
        {
            get
            {
                return this._LeaderboardScreenFriendToTopCmd;
            }
            set
            {
                this._LeaderboardScreenFriendToTopCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<LeaderboardScreenFriendToSelfCmdCommand> LeaderboardScreenFriendToSelfCmd
        {
            get
            {
                return this._LeaderboardScreenFriendToSelfCmd;
            }
            set
            {
                this._LeaderboardScreenFriendToSelfCmd = value;
            }
        }

        public virtual uFrame.MVVM.Signal<ShowLeaderboardSelfOrTopButtonCmdCommand> ShowLeaderboardSelfOrTopButtonCmd
        {
            get
            {
                return this._ShowLeaderboardSelfOrTopButtonCmd;
            }
            set
            {
                this._ShowLeaderboardSelfOrTopButtonCmd = value;
            }
        }

        /// <summary>
        /// Calls base.Bind first so base members exist before this class adds its own. It then
        /// creates the 25 signals, 13 reactive properties and 2 collections, each owned by this
        /// view model. Calling Bind again replaces every one of these with a new object, so code
        /// still holding an earlier object stops tracking this view model.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // The signals are created before the properties, and they are assigned through their
            // virtual property setters rather than the backing fields.
            this.UpdateLeaderboardData = new uFrame.MVVM.Signal<UpdateLeaderboardDataCommand>(this);
            this.ClickPlayButtonCmd = new uFrame.MVVM.Signal<ClickPlayButtonCmdCommand>(this);
            this.LearderBoard_PlayRecord = new uFrame.MVVM.Signal<LearderBoard_PlayRecordCommand>(this);
            this.LeaderBoardLockSelf = new uFrame.MVVM.Signal<LeaderBoardLockSelfCommand>(this);
            this.UpdateLeaderBoardUpData = new uFrame.MVVM.Signal<UpdateLeaderBoardUpDataCommand>(this);
            this.UpdateLeaderBoardDownData = new uFrame.MVVM.Signal<UpdateLeaderBoardDownDataCommand>(this);
            this.LinkFacebookCmd = new uFrame.MVVM.Signal<LinkFacebookCmdCommand>(this);
            this.LeaderBoardRightSwitchCmd = new uFrame.MVVM.Signal<LeaderBoardRightSwitchCmdCommand>(this);
            this.CreateLeaderboardAroundListCmd = new uFrame.MVVM.Signal<CreateLeaderboardAroundListCmdCommand>(this);
            this.CreateLeaderboardFriendListCmd = new uFrame.MVVM.Signal<CreateLeaderboardFriendListCmdCommand>(this);
            this.LeaderboardToPlayRecord = new uFrame.MVVM.Signal<LeaderboardToPlayRecordCommand>(this);
            this.ClearLeaderboardDataCmd = new uFrame.MVVM.Signal<ClearLeaderboardDataCmdCommand>(this);
            this.ClearStageDataCmd = new uFrame.MVVM.Signal<ClearStageDataCmdCommand>(this);
            this.RefreshLeaderboardHaveShowedCmd = new uFrame.MVVM.Signal<RefreshLeaderboardHaveShowedCmdCommand>(this);
            this.QuickFoldLeaderboardCmd = new uFrame.MVVM.Signal<QuickFoldLeaderboardCmdCommand>(this);
            this.UnfoldLeaderboardWithAnimCmd = new uFrame.MVVM.Signal<UnfoldLeaderboardWithAnimCmdCommand>(this);
            this.GetOneOtherPlayerRecordButtonPosCmd = new uFrame.MVVM.Signal<GetOneOtherPlayerRecordButtonPosCmdCommand>(this);
            this.UpdateLeaderboardTopCmd = new uFrame.MVVM.Signal<UpdateLeaderboardTopCmdCommand>(this);
            this.UpdateLeaderboardTopDownCmd = new uFrame.MVVM.Signal<UpdateLeaderboardTopDownCmdCommand>(this);
            this.ClearServiceDataCmd = new uFrame.MVVM.Signal<ClearServiceDataCmdCommand>(this);
            this.ClearFriendDataCmd = new uFrame.MVVM.Signal<ClearFriendDataCmdCommand>(this);
            this.UpdateLeaderboardServiceAroundDataCmd = new uFrame.MVVM.Signal<UpdateLeaderboardServiceAroundDataCmdCommand>(this);
            this.LeaderboardScreenFriendToTopCmd = new uFrame.MVVM.Signal<LeaderboardScreenFriendToTopCmdCommand>(this);
            this.LeaderboardScreenFriendToSelfCmd = new uFrame.MVVM.Signal<LeaderboardScreenFriendToSelfCmdCommand>(this);
            this.ShowLeaderboardSelfOrTopButtonCmd = new uFrame.MVVM.Signal<ShowLeaderboardSelfOrTopButtonCmdCommand>(this);
            // The name string given to each P matches its accessor name. For the serialized
            // properties it is also the key Write and Read use, so a rename should change all
            // three places together.
            this._LevelNameProperty = new uFrame.MVVM.P<string>(this, "LevelName");
            this._LevelStarCountProperty = new uFrame.MVVM.P<int>(this, "LevelStarCount");
            this._LevelScoreProperty = new uFrame.MVVM.P<int>(this, "LevelScore");
            this._FriendRankProperty = new uFrame.MVVM.P<int>(this, "FriendRank");
            this._ServiceRankProperty = new uFrame.MVVM.P<int>(this, "ServiceRank");
            this._IsLoadingProperty = new uFrame.MVVM.P<bool>(this, "IsLoading");
            this._IsLoadingUpProperty = new uFrame.MVVM.P<bool>(this, "IsLoadingUp");
            this._IsLoadingDownProperty = new uFrame.MVVM.P<bool>(this, "IsLoadingDown");
            this._WinScreenProperty = new uFrame.MVVM.P<WinScreenViewModel>(this, "WinScreen");
            this._LoseScreenProperty = new uFrame.MVVM.P<LoseScreenViewModel>(this, "LoseScreen");
            this._StartScreenProperty = new uFrame.MVVM.P<StartScreenViewModel>(this, "StartScreen");
            this._CurrentScreenTypeProperty = new uFrame.MVVM.P<System.Type>(this, "CurrentScreenType");
            this._SuccessLinkFacebookProperty = new uFrame.MVVM.P<bool>(this, "SuccessLinkFacebook");
            // The collections are created last, each under the same name string FillProperties and
            // bindings see.
            this._LeaderboardFriendsData = new uFrame.MVVM.ModelCollection<LeaderboardEntry>(this, "LeaderboardFriendsData");
            this._LeaderboardServiceAroundData = new uFrame.MVVM.ModelCollection<LeaderboardEntry>(this, "LeaderboardServiceAroundData");
        }

        /// <summary>
        /// Makes a new UpdateLeaderboardDataCommand on every call and pushes it with OnNext, so two
        /// calls deliver two distinct instances. The signal's subscribers do all the work, and
        /// before Bind this line throws because the signal is null.
        /// </summary>
        public virtual void ExecuteUpdateLeaderboardData()
        {
            this.UpdateLeaderboardData.OnNext(new UpdateLeaderboardDataCommand());
        }

        public virtual void ExecuteClickPlayButtonCmd()
        {
            this.ClickPlayButtonCmd.OnNext(new ClickPlayButtonCmdCommand());
        }

        public virtual void ExecuteLearderBoard_PlayRecord()
        {
            this.LearderBoard_PlayRecord.OnNext(new LearderBoard_PlayRecordCommand());
        }

        public virtual void ExecuteLeaderBoardLockSelf()
        {
            this.LeaderBoardLockSelf.OnNext(new LeaderBoardLockSelfCommand());
        }

        public virtual void ExecuteUpdateLeaderBoardUpData()
        {
            this.UpdateLeaderBoardUpData.OnNext(new UpdateLeaderBoardUpDataCommand());
        }

        public virtual void ExecuteUpdateLeaderBoardDownData()
        {
            this.UpdateLeaderBoardDownData.OnNext(new UpdateLeaderBoardDownDataCommand());
        }

        public virtual void ExecuteLinkFacebookCmd()
        {
            this.LinkFacebookCmd.OnNext(new LinkFacebookCmdCommand());
        }

        /// <summary>
        /// Wraps the given System.Type in the command's Argument. Nothing here checks it, so a null
        /// argument reaches subscribers unchanged.
        /// </summary>
        public virtual void ExecuteLeaderBoardRightSwitchCmd(System.Type argument)
        {
            this.LeaderBoardRightSwitchCmd.OnNext(new LeaderBoardRightSwitchCmdCommand() {
                        Argument = argument});
        }

        /// <summary>
        /// The ListProperty is placed in Argument as given. The command holds the same reference
        /// the caller passed, so later changes to that object are visible to subscribers that keep
        /// the command.
        /// </summary>
        public virtual void ExecuteCreateLeaderboardAroundListCmd(ListProperty argument)
        {
            this.CreateLeaderboardAroundListCmd.OnNext(new CreateLeaderboardAroundListCmdCommand() {
                        Argument = argument});
        }

        /// <summary>
        /// Mirrors ExecuteCreateLeaderboardAroundListCmd but feeds the friend-list signal.
        /// </summary>
        public virtual void ExecuteCreateLeaderboardFriendListCmd(ListProperty argument)
        {
            this.CreateLeaderboardFriendListCmd.OnNext(new CreateLeaderboardFriendListCmdCommand() {
                        Argument = argument});
        }

        public virtual void ExecuteClearLeaderboardDataCmd()
        {
            this.ClearLeaderboardDataCmd.OnNext(new ClearLeaderboardDataCmdCommand());
        }

        /// <summary>
        /// Puts the int in Argument with no range check. For example, ExecuteClearStageDataCmd(3)
        /// sends a ClearStageDataCmdCommand whose Argument is 3, and a negative number is sent just
        /// the same.
        /// </summary>
        public virtual void ExecuteClearStageDataCmd(int argument)
        {
            this.ClearStageDataCmd.OnNext(new ClearStageDataCmdCommand() {
                        Argument = argument});
        }

        public virtual void ExecuteRefreshLeaderboardHaveShowedCmd()
        {
            this.RefreshLeaderboardHaveShowedCmd.OnNext(new RefreshLeaderboardHaveShowedCmdCommand());
        }

        public virtual void ExecuteQuickFoldLeaderboardCmd()
        {
            this.QuickFoldLeaderboardCmd.OnNext(new QuickFoldLeaderboardCmdCommand());
        }

        /// <summary>
        /// Sends the bool in Argument. Both true and false produce a command, so subscribers
        /// receive the flag rather than a filtered call.
        /// </summary>
        public virtual void ExecuteUnfoldLeaderboardWithAnimCmd(bool argument)
        {
            this.UnfoldLeaderboardWithAnimCmd.OnNext(new UnfoldLeaderboardWithAnimCmdCommand() {
                        Argument = argument});
        }

        public virtual void ExecuteGetOneOtherPlayerRecordButtonPosCmd()
        {
            this.GetOneOtherPlayerRecordButtonPosCmd.OnNext(new GetOneOtherPlayerRecordButtonPosCmdCommand());
        }

        public virtual void ExecuteUpdateLeaderboardTopCmd()
        {
            this.UpdateLeaderboardTopCmd.OnNext(new UpdateLeaderboardTopCmdCommand());
        }

        public virtual void ExecuteUpdateLeaderboardTopDownCmd()
        {
            this.UpdateLeaderboardTopDownCmd.OnNext(new UpdateLeaderboardTopDownCmdCommand());
        }

        public virtual void ExecuteClearServiceDataCmd()
        {
            this.ClearServiceDataCmd.OnNext(new ClearServiceDataCmdCommand());
        }

        public virtual void ExecuteClearFriendDataCmd()
        {
            this.ClearFriendDataCmd.OnNext(new ClearFriendDataCmdCommand());
        }

        public virtual void ExecuteUpdateLeaderboardServiceAroundDataCmd()
        {
            this.UpdateLeaderboardServiceAroundDataCmd.OnNext(new UpdateLeaderboardServiceAroundDataCmdCommand());
        }

        public virtual void ExecuteLeaderboardScreenFriendToTopCmd()
        {
            this.LeaderboardScreenFriendToTopCmd.OnNext(new LeaderboardScreenFriendToTopCmdCommand());
        }

        public virtual void ExecuteLeaderboardScreenFriendToSelfCmd()
        {
            this.LeaderboardScreenFriendToSelfCmd.OnNext(new LeaderboardScreenFriendToSelfCmdCommand());
        }

        public virtual void ExecuteShowLeaderboardSelfOrTopButtonCmd()
        {
            this.ShowLeaderboardSelfOrTopButtonCmd.OnNext(new ShowLeaderboardSelfOrTopButtonCmdCommand());
        }

        /// <summary>
        /// The one overload that takes the command itself. It forwards the caller's object without
        /// building a new one, so any fields the caller set reach subscribers as is, and the caller
        /// and subscribers share that instance.
        /// </summary>
        public virtual void Execute(LeaderboardToPlayRecordCommand argument)
        {
            this.LeaderboardToPlayRecord.OnNext(argument);
        }

        /// <summary>
        /// Reads the base state first, then this class's values in the same order and under the
        /// same keys that Write uses. Each assignment goes through a value accessor, so Bind must
        /// have run, and the loaded values are pushed into the reactive properties.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Key strings must match Write exactly. For example, a LevelScore of 1200 that Write
            // stored under the key LevelScore comes back here only through DeserializeInt with the
            // same key.
            this.LevelStarCount = stream.DeserializeInt("LevelStarCount");
            this.LevelScore = stream.DeserializeInt("LevelScore");
            this.FriendRank = stream.DeserializeInt("FriendRank");
            this.ServiceRank = stream.DeserializeInt("ServiceRank");
            this.IsLoading = stream.DeserializeBool("IsLoading");
            this.IsLoadingUp = stream.DeserializeBool("IsLoadingUp");
            this.IsLoadingDown = stream.DeserializeBool("IsLoadingDown");
            // With DeepSerialize off, the nested view models are neither read nor changed, so they
            // keep whatever references they held before Read.
            if (stream.DeepSerialize)
            {
                this.WinScreen = stream.DeserializeObject<WinScreenViewModel>("WinScreen");
            }
            if (stream.DeepSerialize)
            {
                this.LoseScreen = stream.DeserializeObject<LoseScreenViewModel>("LoseScreen");
            }
            if (stream.DeepSerialize)
            {
                this.StartScreen = stream.DeserializeObject<StartScreenViewModel>("StartScreen");
            }
            // Read after the three conditional blocks with no DeepSerialize check, matching its
            // position in Write.
            this.SuccessLinkFacebook = stream.DeserializeBool("SuccessLinkFacebook");
        }

        /// <summary>
        /// Writes the base state, then the four ints, the three loading flags, the optional nested
        /// screens and finally SuccessLinkFacebook. LevelName, CurrentScreenType and the two
        /// collections are left out.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Values come from the value accessors, so before Bind these reads throw on the null
            // wrappers.
            stream.SerializeInt("LevelStarCount", this.LevelStarCount);
            stream.SerializeInt("LevelScore", this.LevelScore);
            stream.SerializeInt("FriendRank", this.FriendRank);
            stream.SerializeInt("ServiceRank", this.ServiceRank);
            stream.SerializeBool("IsLoading", this.IsLoading);
            stream.SerializeBool("IsLoadingUp", this.IsLoadingUp);
            stream.SerializeBool("IsLoadingDown", this.IsLoadingDown);
            // Three separate checks of the same flag, one per nested view model. When
            // DeepSerialize is false the stream gets no entry for WinScreen, LoseScreen or
            // StartScreen.
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("WinScreen", this.WinScreen);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("LoseScreen", this.LoseScreen);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("StartScreen", this.StartScreen);
            }
            // Written outside the deep block, so shallow and deep streams both carry it.
            stream.SerializeBool("SuccessLinkFacebook", this.SuccessLinkFacebook);
        }

        /// <summary>
        /// Adds one ViewModelCommandInfo per signal after the base class's entries, 25 in all. Each
        /// is listed under its accessor name with the parameter type its Execute method takes. It
        /// reads the signal properties, so the entries hold live signals only once Bind has run.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // typeof(void) marks a command that its Execute method sends with no argument.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UpdateLeaderboardData", this.UpdateLeaderboardData) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ClickPlayButtonCmd", this.ClickPlayButtonCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("LearderBoard_PlayRecord", this.LearderBoard_PlayRecord) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("LeaderBoardLockSelf", this.LeaderBoardLockSelf) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UpdateLeaderBoardUpData", this.UpdateLeaderBoardUpData) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UpdateLeaderBoardDownData", this.UpdateLeaderBoardDownData) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("LinkFacebookCmd", this.LinkFacebookCmd) {
                        ParameterType = typeof(void)});
            // System.Type matches the parameter of ExecuteLeaderBoardRightSwitchCmd.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("LeaderBoardRightSwitchCmd", this.LeaderBoardRightSwitchCmd) {
                        ParameterType = typeof(System.Type)});
            // ListProperty for both list-creation commands, matching their Execute methods.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("CreateLeaderboardAroundListCmd", this.CreateLeaderboardAroundListCmd) {
                        ParameterType = typeof(ListProperty)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("CreateLeaderboardFriendListCmd", this.CreateLeaderboardFriendListCmd) {
                        ParameterType = typeof(ListProperty)});
            // The parameter type here is the command class itself, matching the Execute overload
            // that forwards a caller-built LeaderboardToPlayRecordCommand.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("LeaderboardToPlayRecord", this.LeaderboardToPlayRecord) {
                        ParameterType = typeof(LeaderboardToPlayRecordCommand)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ClearLeaderboardDataCmd", this.ClearLeaderboardDataCmd) {
                        ParameterType = typeof(void)});
            // int matches ExecuteClearStageDataCmd.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ClearStageDataCmd", this.ClearStageDataCmd) {
                        ParameterType = typeof(int)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("RefreshLeaderboardHaveShowedCmd", this.RefreshLeaderboardHaveShowedCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("QuickFoldLeaderboardCmd", this.QuickFoldLeaderboardCmd) {
                        ParameterType = typeof(void)});
            // bool matches ExecuteUnfoldLeaderboardWithAnimCmd.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UnfoldLeaderboardWithAnimCmd", this.UnfoldLeaderboardWithAnimCmd) {
                        ParameterType = typeof(bool)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("GetOneOtherPlayerRecordButtonPosCmd", this.GetOneOtherPlayerRecordButtonPosCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UpdateLeaderboardTopCmd", this.UpdateLeaderboardTopCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UpdateLeaderboardTopDownCmd", this.UpdateLeaderboardTopDownCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ClearServiceDataCmd", this.ClearServiceDataCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ClearFriendDataCmd", this.ClearFriendDataCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("UpdateLeaderboardServiceAroundDataCmd", this.UpdateLeaderboardServiceAroundDataCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("LeaderboardScreenFriendToTopCmd", this.LeaderboardScreenFriendToTopCmd) {
                        ParameterType = typeof(void)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("LeaderboardScreenFriendToSelfCmd", this.LeaderboardScreenFriendToSelfCmd) {
                        ParameterType = typeof(void)});
            // Last entry. The list order follows the signal field order.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("ShowLeaderboardSelfOrTopButtonCmd", this.ShowLeaderboardSelfOrTopButtonCmd) {
                        ParameterType = typeof(void)});
        }

        /// <summary>
        /// Registers the 15 backing objects after the base class's entries. It uses the fields
        /// directly instead of the virtual accessors, so a subclass override of an accessor does
        /// not change what is listed here.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Four boolean flags follow each property. For the plain value properties all four are
            // false.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._LevelNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._LevelStarCountProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._LevelScoreProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._FriendRankProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ServiceRankProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsLoadingProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsLoadingUpProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsLoadingDownProperty, false, false, false, false));
            // The first flag is true only for the three entries whose values are view models:
            // WinScreen, LoseScreen and StartScreen.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._WinScreenProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._LoseScreenProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._StartScreenProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CurrentScreenTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SuccessLinkFacebookProperty, false, false, false, false));
            // The second flag is true only for the two LeaderboardEntry collections. The last two
            // flags are false for every entry in this method.
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._LeaderboardFriendsData, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._LeaderboardServiceAroundData, false, true, false, false));
        }
    }
}
