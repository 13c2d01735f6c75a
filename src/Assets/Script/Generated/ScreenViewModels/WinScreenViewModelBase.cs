/*
 * Holds the win screen's fifteen bindable values and nine command signals on top of
 * LeaderboardRightScreenViewModel. Bind creates every signal and every P<T> holder, so it has to
 * run before any wrapper property, Execute method, Read or Write is used; until then the backing
 * fields are null. Each plain property such as GameScore reads and writes the Value of its holder.
 * Read and Write move fourteen of the values through an ISerializerStream by key. FillCommands and
 * FillProperties add the signals and holders to lists after the base class's entries.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// Represents the view model for WinScreen instances.
    /// </summary>
    
    public partial class WinScreenViewModelBase : LeaderboardRightScreenViewModel
    {
        /// <summary>
        /// Only forwards the aggregator; none of the holders or signals exist until Bind.
        /// </summary>
        public WinScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// Holds the game score; like every P&lt;T&gt; field here, it is null until Bind builds it
        /// with this owner and the name "GameScore".
        /// </summary>
        private P<int> _GameScoreProperty;

        /// <summary>
        /// Virtual, with a plain setter, so the holder object itself can be replaced; the GameScore
        /// wrapper further down then reads and writes whichever holder is current.
        /// </summary>
        public virtual P<int> GameScoreProperty
        {
            get { return _GameScoreProperty; }
            set { _GameScoreProperty = value; }
        }

        /// <summary>
        /// Holds the star count; GameStarScore further down is a separate int holder, and nothing
        /// in this class ties the two together.
        /// </summary>
        private P<int> _GameStarProperty;

        public virtual P<int> GameStarProperty
        {
            get { return _GameStarProperty; }
            set { _GameStarProperty = value; }
        }

        private P<int> _GameCoinProperty;

        public virtual P<int> GameCoinProperty
        {
            get { return _GameCoinProperty; }
            set { _GameCoinProperty = value; }
        }

        private P<int> _GameStepProperty;

        public virtual P<int> GameStepProperty
        {
            get { return _GameStepProperty; }
            set { _GameStepProperty = value; }
        }

        private P<int> _GameTimeProperty;

        public virtual P<int> GameTimeProperty
        {
            get { return _GameTimeProperty; }
            set { _GameTimeProperty = value; }
        }

        /// <summary>
        /// The only string-valued holder; FillProperties lists it like the others, but Read and
        /// Write do not touch it, so its value comes only from direct assignment.
        /// </summary>
        private P<string> _GameLevelNameProperty;

        public virtual P<string> GameLevelNameProperty
        {
            get { return _GameLevelNameProperty; }
            set { _GameLevelNameProperty = value; }
        }

        private P<int> _OrderSelfProperty;

        public virtual P<int> OrderSelfProperty
        {
            get { return _OrderSelfProperty; }
            set { _OrderSelfProperty = value; }
        }

        private P<int> _BestScoreProperty;

        public virtual P<int> BestScoreProperty
        {
            get { return _BestScoreProperty; }
            set { _BestScoreProperty = value; }
        }

        /// <summary>
        /// GameA, GameB and GameC are three independent int holders, handled the same way in Bind,
        /// Read, Write and FillProperties.
        /// </summary>
        private P<int> _GameAProperty;

        public virtual P<int> GameAProperty
        {
            get { return _GameAProperty; }
            set { _GameAProperty = value; }
        }

        private P<int> _GameBProperty;

        public virtual P<int> GameBProperty
        {
            get { return _GameBProperty; }
            set { _GameBProperty = value; }
        }

        private P<int> _GameCProperty;

        public virtual P<int> GameCProperty
        {
            get { return _GameCProperty; }
            set { _GameCProperty = value; }
        }

        /// <summary>
        /// IsCompleteUploadRecord, IsHaveNextLevel and HaveBoxShouldShow are the three bool
        /// holders; they go through the Bool serializer calls and the rest through the Int calls.
        /// </summary>
        private P<bool> _IsCompleteUploadRecordProperty;

        public virtual P<bool> IsCompleteUploadRecordProperty
        {
            get { return _IsCompleteUploadRecordProperty; }
            set { _IsCompleteUploadRecordProperty = value; }
        }

        /// <summary>
        /// This class only stores and serializes this flag; it derives nothing from it.
        /// </summary>
        private P<bool> _IsHaveNextLevelProperty;

        public virtual P<bool> IsHaveNextLevelProperty
        {
            get { return _IsHaveNextLevelProperty; }
            set { _IsHaveNextLevelProperty = value; }
        }

        private P<int> _GameStarScoreProperty;

        public virtual P<int> GameStarScoreProperty
        {
            get { return _GameStarScoreProperty; }
            set { _GameStarScoreProperty = value; }
        }

        /// <summary>
        /// The last of the fifteen holders, and the last key that both Write and Read handle.
        /// </summary>
        private P<bool> _HaveBoxShouldShowProperty;

        public virtual P<bool> HaveBoxShouldShowProperty
        {
            get { return _HaveBoxShouldShowProperty; }
            set { _HaveBoxShouldShowProperty = value; }
        }
        
        
        /// <summary>
        /// Dereferences the holder on every access, so it throws NullReferenceException before
        /// Bind. Assigning here changes the holder's Value rather than replacing the holder. Every
        /// wrapper below follows this pattern.
        /// </summary>
        public virtual int GameScore
        {
            get
            {
                return this.GameScoreProperty.Value;
            }
            set
            {
                this.GameScoreProperty.Value = value;
            }
        }
        
        public virtual int GameStar
        {
            get
            {
                return this.GameStarProperty.Value;
            }
            set
            {
                this.GameStarProperty.Value = value;
            }
        }
        
        public virtual int GameCoin
        {
            get
            {
                return this.GameCoinProperty.Value;
            }
            set
            {
                this.GameCoinProperty.Value = value;
            }
        }
        
        public virtual int GameStep
        {
            get
            {
                return this.GameStepProperty.Value;
            }
            set
            {
                this.GameStepProperty.Value = value;
            }
        }
        
        public virtual int GameTime
        {
            get
            {
                return this.GameTimeProperty.Value;
            }
            set
            {
                this.GameTimeProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Wraps the string holder; a null assigned here is passed through unchanged.
        /// </summary>
        public virtual string GameLevelName
        {
            get
            {
                return this.GameLevelNameProperty.Value;
            }
            set
            {
                this.GameLevelNameProperty.Value = value;
            }
        }
        
        public virtual int OrderSelf
        {
            get
            {
                return this.OrderSelfProperty.Value;
            }
            set
            {
                this.OrderSelfProperty.Value = value;
            }
        }
        
        /// <summary>
        /// WinScreenViewModel.IsBestScore compares this with GameScore and counts an equal score as
        /// a best.
        /// </summary>
        public virtual int BestScore
        {
            get
            {
                return this.BestScoreProperty.Value;
            }
            set
            {
                this.BestScoreProperty.Value = value;
            }
        }
        
        public virtual int GameA
        {
            get
            {
                return this.GameAProperty.Value;
            }
            set
            {
                this.GameAProperty.Value = value;
            }
        }
        
        public virtual int GameB
        {
            get
            {
                return this.GameBProperty.Value;
            }
            set
            {
                this.GameBProperty.Value = value;
            }
        }
        
        public virtual int GameC
        {
            get
            {
                return this.GameCProperty.Value;
            }
            set
            {
                this.GameCProperty.Value = value;
            }
        }
        
        public virtual bool IsCompleteUploadRecord
        {
            get
            {
                return this.IsCompleteUploadRecordProperty.Value;
            }
            set
            {
                this.IsCompleteUploadRecordProperty.Value = value;
            }
        }
        
        public virtual bool IsHaveNextLevel
        {
            get
            {
                return this.IsHaveNextLevelProperty.Value;
            }
            set
            {
                this.IsHaveNextLevelProperty.Value = value;
            }
        }
        
        public virtual int GameStarScore
        {
            get
            {
                return this.GameStarScoreProperty.Value;
            }
            set
            {
                this.GameStarScoreProperty.Value = value;
            }
        }
        
        public virtual bool HaveBoxShouldShow
        {
            get
            {
                return this.HaveBoxShouldShowProperty.Value;
            }
            set
            {
                this.HaveBoxShouldShowProperty.Value = value;
            }
        }
        
        /// <summary>
        /// All nine signal fields start null and are created together in Bind.
        /// </summary>
        private Signal<WinMainMenuCmdCommand> _WinMainMenuCmd;

        /// <summary>
        /// Replacing the signal here changes the object that ExecuteWinMainMenuCmd and FillCommands
        /// use from then on; anything that already holds the old instance keeps it.
        /// </summary>
        public virtual Signal<WinMainMenuCmdCommand> WinMainMenuCmd
        {
            get { return _WinMainMenuCmd; }
            set { _WinMainMenuCmd = value; }
        }

        private Signal<WinWatchRecordCmdCommand> _WinWatchRecordCmd;

        public virtual Signal<WinWatchRecordCmdCommand> WinWatchRecordCmd
        {
            get { return _WinWatchRecordCmd; }
            set { _WinWatchRecordCmd = value; }
        }

        private Signal<WinPublishRecordCmdCommand> _WinPublishRecordCmd;

        public virtual Signal<WinPublishRecordCmdCommand> WinPublishRecordCmd
        {
            get { return _WinPublishRecordCmd; }
            set { _WinPublishRecordCmd = value; }
        }

        private Signal<WinReplayCmdCommand> _WinReplayCmd;

        public virtual Signal<WinReplayCmdCommand> WinReplayCmd
        {
            get { return _WinReplayCmd; }
            set { _WinReplayCmd = value; }
        }

        private Signal<WinNextCmdCommand> _WinNextCmd;

        public virtual Signal<WinNextCmdCommand> WinNextCmd
        {
            get { return _WinNextCmd; }
            set { _WinNextCmd = value; }
        }

        private Signal<WinMagicCmdCommand> _WinMagicCmd;

        public virtual Signal<WinMagicCmdCommand> WinMagicCmd
        {
            get { return _WinMagicCmd; }
            set { _WinMagicCmd = value; }
        }

        private Signal<InitWinScreenDataCommand> _InitWinScreenData;

        public virtual Signal<InitWinScreenDataCommand> InitWinScreenData
        {
            get { return _InitWinScreenData; }
            set { _InitWinScreenData = value; }
        }

        private Signal<GetBoxCmdCommand> _GetBoxCmd;

        public virtual Signal<GetBoxCmdCommand> GetBoxCmd
        {
            get { return _GetBoxCmd; }
            set { _GetBoxCmd = value; }
        }

        private Signal<GetRecordRewardCmdCommand> _GetRecordRewardCmd;

        public virtual Signal<GetRecordRewardCmdCommand> GetRecordRewardCmd
        {
            get { return _GetRecordRewardCmd; }
            set { _GetRecordRewardCmd = value; }
        }


        /// <summary>
        /// Calls base.Bind first, then creates the nine signals owned by this view model, and then
        /// the fifteen holders. Calling Bind a second time replaces every signal and holder with
        /// new objects, so values set earlier are no longer seen through the wrappers.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            WinMainMenuCmd = new Signal<WinMainMenuCmdCommand>(this);
            WinWatchRecordCmd = new Signal<WinWatchRecordCmdCommand>(this);
            WinPublishRecordCmd = new Signal<WinPublishRecordCmdCommand>(this);
            WinReplayCmd = new Signal<WinReplayCmdCommand>(this);
            WinNextCmd = new Signal<WinNextCmdCommand>(this);
            WinMagicCmd = new Signal<WinMagicCmdCommand>(this);
            InitWinScreenData = new Signal<InitWinScreenDataCommand>(this);
            GetBoxCmd = new Signal<GetBoxCmdCommand>(this);
            GetRecordRewardCmd = new Signal<GetRecordRewardCmdCommand>(this);
            // Each holder's name string matches its wrapper property name and, where one exists,
            // its key in Read and Write, e.g. "GameScore"; keep these in step when renaming.
            _GameScoreProperty = new P<int>(this, "GameScore");
            _GameStarProperty = new P<int>(this, "GameStar");
            _GameCoinProperty = new P<int>(this, "GameCoin");
            _GameStepProperty = new P<int>(this, "GameStep");
            _GameTimeProperty = new P<int>(this, "GameTime");
            _GameLevelNameProperty = new P<string>(this, "GameLevelName");
            _OrderSelfProperty = new P<int>(this, "OrderSelf");
            _BestScoreProperty = new P<int>(this, "BestScore");
            _GameAProperty = new P<int>(this, "GameA");
            _GameBProperty = new P<int>(this, "GameB");
            _GameCProperty = new P<int>(this, "GameC");
            _IsCompleteUploadRecordProperty = new P<bool>(this, "IsCompleteUploadRecord");
            _IsHaveNextLevelProperty = new P<bool>(this, "IsHaveNextLevel");
            _GameStarScoreProperty = new P<int>(this, "GameStarScore");
            _HaveBoxShouldShowProperty = new P<bool>(this, "HaveBoxShouldShow");
        }

        /// <summary>
        /// Pushes a new, empty command through its signal. Like all nine Execute methods here, it
        /// takes no argument and throws NullReferenceException if Bind has not yet created the
        /// signal.
        /// </summary>
        public virtual  void ExecuteWinMainMenuCmd()
        {
            WinMainMenuCmd.OnNext(new WinMainMenuCmdCommand() { });
        }

        public virtual  void ExecuteWinWatchRecordCmd()
        {
            WinWatchRecordCmd.OnNext(new WinWatchRecordCmdCommand() { });
        }

        public virtual  void ExecuteWinPublishRecordCmd()
        {
            WinPublishRecordCmd.OnNext(new WinPublishRecordCmdCommand() { });
        }

        public virtual  void ExecuteWinReplayCmd()
        {
            WinReplayCmd.OnNext(new WinReplayCmdCommand() { });
        }

        public virtual  void ExecuteWinNextCmd()
        {
            WinNextCmd.OnNext(new WinNextCmdCommand() { });
        }

        public virtual  void ExecuteWinMagicCmd()
        {
            WinMagicCmd.OnNext(new WinMagicCmdCommand() { });
        }

        /// <summary>
        /// Fires the initialisation command the same way as the others; nothing in this class fills
        /// any of the values in response.
        /// </summary>
        public virtual  void ExecuteInitWinScreenData()
        {
            InitWinScreenData.OnNext(new InitWinScreenDataCommand() { });
        }

        /// <summary>
        /// Follows the same empty-payload pattern; GetBoxCmd and GetRecordRewardCmd differ from the
        /// others only in the command type they push.
        /// </summary>
        public virtual  void ExecuteGetBoxCmd()
        {
            GetBoxCmd.OnNext(new GetBoxCmdCommand() { });
        }

        public virtual  void ExecuteGetRecordRewardCmd()
        {
            GetRecordRewardCmd.OnNext(new GetRecordRewardCmdCommand() { });
        }

        /// <summary>
        /// Restores values after the base class reads its own, assigning through the wrappers, so
        /// the holders from Bind must already exist. Keys and order mirror Write exactly, so a new
        /// serialized value needs a matching entry in both methods.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            GameScore = stream.DeserializeInt("GameScore");
            GameStar = stream.DeserializeInt("GameStar");
            GameCoin = stream.DeserializeInt("GameCoin");
            GameStep = stream.DeserializeInt("GameStep");
            GameTime = stream.DeserializeInt("GameTime");
            OrderSelf = stream.DeserializeInt("OrderSelf");
            BestScore = stream.DeserializeInt("BestScore");
            GameA = stream.DeserializeInt("GameA");
            GameB = stream.DeserializeInt("GameB");
            GameC = stream.DeserializeInt("GameC");
            // The three flags use DeserializeBool, while GameStarScore, placed between them, goes
            // back to DeserializeInt to match its int holder.
            IsCompleteUploadRecord = stream.DeserializeBool("IsCompleteUploadRecord");
            IsHaveNextLevel = stream.DeserializeBool("IsHaveNextLevel");
            GameStarScore = stream.DeserializeInt("GameStarScore");
            HaveBoxShouldShow = stream.DeserializeBool("HaveBoxShouldShow");
        }

        /// <summary>
        /// Writes the base data first, then the same keys in the order Read expects, taking each
        /// value from its holder through the wrapper.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            // base.Write runs before this class's keys, just as base.Read runs first in Read, so
            // both sides stay aligned along the inheritance chain.
            base.Write(stream);
            stream.SerializeInt("GameScore", GameScore);
            stream.SerializeInt("GameStar", GameStar);
            stream.SerializeInt("GameCoin", GameCoin);
            stream.SerializeInt("GameStep", GameStep);
            stream.SerializeInt("GameTime", GameTime);
            stream.SerializeInt("OrderSelf", OrderSelf);
            stream.SerializeInt("BestScore", BestScore);
            stream.SerializeInt("GameA", GameA);
            stream.SerializeInt("GameB", GameB);
            stream.SerializeInt("GameC", GameC);
            stream.SerializeBool("IsCompleteUploadRecord", IsCompleteUploadRecord);
            stream.SerializeBool("IsHaveNextLevel", IsHaveNextLevel);
            stream.SerializeInt("GameStarScore", GameStarScore);
            stream.SerializeBool("HaveBoxShouldShow", HaveBoxShouldShow);
        }

        /// <summary>
        /// Adds the nine signals after the base class's commands, each under its property name;
        /// every one declares typeof(void) because none of their Execute methods takes an argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("WinMainMenuCmd", WinMainMenuCmd){ParameterType = typeof(void),});
            list.Add(new ViewModelCommandInfo("WinWatchRecordCmd", WinWatchRecordCmd){ParameterType = typeof(void),});
            list.Add(new ViewModelCommandInfo("WinPublishRecordCmd", WinPublishRecordCmd){ParameterType = typeof(void),});
            list.Add(new ViewModelCommandInfo("WinReplayCmd", WinReplayCmd){ParameterType = typeof(void),});
            list.Add(new ViewModelCommandInfo("WinNextCmd", WinNextCmd){ParameterType = typeof(void),});
            list.Add(new ViewModelCommandInfo("WinMagicCmd", WinMagicCmd){ParameterType = typeof(void),});
            list.Add(new ViewModelCommandInfo("InitWinScreenData", InitWinScreenData){ParameterType = typeof(void),});
            list.Add(new ViewModelCommandInfo("GetBoxCmd", GetBoxCmd){ParameterType = typeof(void),});
            list.Add(new ViewModelCommandInfo("GetRecordRewardCmd", GetRecordRewardCmd){ParameterType = typeof(void),});
        
        }
    
        /// <summary>
        /// Adds all fifteen holders after the base entries, in declaration order, including
        /// GameLevelName, each with the same four false flags.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_GameScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GameStarProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GameCoinProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GameStepProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GameTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GameLevelNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_OrderSelfProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_BestScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GameAProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GameBProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GameCProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsCompleteUploadRecordProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsHaveNextLevelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GameStarScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_HaveBoxShouldShowProperty, false, false, false, false));
        }
    
    }
}
