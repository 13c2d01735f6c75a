using UnityEngine;
using System;
using uFrame.Serialization;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.MVVM.Bindings;
using System.Linq;
using Invert.StateMachine;
namespace RenleDor.AEX
{
	public class WinScreenViewBase : LeaderboardRightScreenView {
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GameScore;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GameStar;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GameCoin;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GameStep;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GameTime;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public string _GameLevelName;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _OrderSelf;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _BestScore;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GameA;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GameB;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GameC;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsCompleteUploadRecord;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsHaveNextLevel;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GameStarScore;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _HaveBoxShouldShow;
        
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsCompleteUploadRecordonlyWhenChanged")]
        [UFGroup("IsCompleteUploadRecord")]
        [UnityEngine.HideInInspector]
        protected bool _IsCompleteUploadRecordOnlyWhenChanged;
        
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsHaveNextLevelonlyWhenChanged")]
        [UFGroup("IsHaveNextLevel")]
        [UnityEngine.HideInInspector]
        protected bool _IsHaveNextLevelOnlyWhenChanged;
        
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("_GameStarScoreonlyWhenChanged")]
        [UFGroup("GameStarScore")]
        [UnityEngine.HideInInspector]
        protected bool _GameStarScoreOnlyWhenChanged;
        
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("_HaveBoxShouldShowonlyWhenChanged")]
        [UFGroup("HaveBoxShouldShow")]
        [UnityEngine.HideInInspector]
        protected bool _HaveBoxShouldShowOnlyWhenChanged;
        
        [UFToggleGroup("InitWinScreenData")]
        [UnityEngine.HideInInspector]
        public bool _BindInitWinScreenData = true;
        
        [UFToggleGroup("IsCompleteUploadRecord")]
        [UnityEngine.HideInInspector]
        public bool _BindIsCompleteUploadRecord = true;
        
        [UFToggleGroup("IsHaveNextLevel")]
        [UnityEngine.HideInInspector]
        public bool _BindIsHaveNextLevel = true;
        
        [UFToggleGroup("GameStarScore")]
        [UnityEngine.HideInInspector]
        public bool _BindGameStarScore = true;
        
        [UFToggleGroup("GetBoxCmd")]
        [UnityEngine.HideInInspector]
        public bool _BindGetBoxCmd = true;
        
        [UFToggleGroup("HaveBoxShouldShow")]
        [UnityEngine.HideInInspector]
        public bool _BindHaveBoxShouldShow = true;
        
        [UFToggleGroup("GetRecordRewardCmd")]
        [UnityEngine.HideInInspector]
        public bool _BindGetRecordRewardCmd = true;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType {
            get {
                return typeof (WinScreenViewModel);
            }
        }
        
        public WinScreenViewModel WinScreen    {
            get {
                return ((WinScreenViewModel)(ViewModelObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var vm = ((WinScreenViewModel)(model));
            vm.GameScore = this._GameScore;
            vm.GameStar = this._GameStar;
            vm.GameCoin = this._GameCoin;
            vm.GameStep = this._GameStep;
            vm.GameTime = this._GameTime;
            vm.GameLevelName = this._GameLevelName;
            vm.OrderSelf = this._OrderSelf;
            vm.BestScore = this._BestScore;
            vm.GameA = this._GameA;
            vm.GameB = this._GameB;
            vm.GameC = this._GameC;
            vm.IsCompleteUploadRecord = this._IsCompleteUploadRecord;
            vm.IsHaveNextLevel = this._IsHaveNextLevel;
            vm.GameStarScore = this._GameStarScore;
            vm.HaveBoxShouldShow = this._HaveBoxShouldShow;
        }
        public override void Bind() {
            base.Bind();
            // Command Bindings
            if (this._BindInitWinScreenData) {
                this.BindCommandExecuted<InitWinScreenDataCommand>(this.WinScreen.InitWinScreenData, this.InitWinScreenDataExecuted);
            }
            // Property Bindings
            if (this._BindIsCompleteUploadRecord) {
                this.BindProperty<bool>(this.WinScreen.IsCompleteUploadRecordProperty, this.IsCompleteUploadRecordChanged, this._IsCompleteUploadRecordOnlyWhenChanged);
            }
            if (this._BindIsHaveNextLevel) {
                this.BindProperty<bool>(this.WinScreen.IsHaveNextLevelProperty, this.IsHaveNextLevelChanged, this._IsHaveNextLevelOnlyWhenChanged);
            }
            if (this._BindGameStarScore) {
                this.BindProperty<int>(this.WinScreen.GameStarScoreProperty, this.GameStarScoreChanged, this._GameStarScoreOnlyWhenChanged);
            }
            if (this._BindGetBoxCmd) {
                this.BindCommandExecuted<GetBoxCmdCommand>(this.WinScreen.GetBoxCmd, this.GetBoxCmdExecuted);
            }
            if (this._BindHaveBoxShouldShow) {
                this.BindProperty<bool>(this.WinScreen.HaveBoxShouldShowProperty, this.HaveBoxShouldShowChanged, this._HaveBoxShouldShowOnlyWhenChanged);
            }
            if (this._BindGetRecordRewardCmd) {
                this.BindCommandExecuted<GetRecordRewardCmdCommand>(this.WinScreen.GetRecordRewardCmd, this.GetRecordRewardCmdExecuted);
            }
        }
        /// <summary>
        /// This method will be invoked when the InitWinScreenData command is executed.
        /// </summary>
        public virtual void InitWinScreenDataExecuted(InitWinScreenDataCommand command) {
        }
        /// <summary>
        /// This method will be invoked when the IsCompleteUploadRecord property is changed.
        /// </summary>
        public virtual void IsCompleteUploadRecordChanged(bool arg1) {
        }
        /// <summary>
        /// This method will be invoked when the IsHaveNextLevel property is changed.
        /// </summary>
        public virtual void IsHaveNextLevelChanged(bool arg1) {
        }
        /// <summary>
        /// This method will be invoked when the GameStarScore property is changed.
        /// </summary>
        public virtual void GameStarScoreChanged(int arg1) {
        }
        /// <summary>
        /// This method will be invoked when the GetBoxCmd command is executed.
        /// </summary>
        public virtual void GetBoxCmdExecuted(GetBoxCmdCommand command) {
        }
        /// <summary>
        /// This method will be invoked when the HaveBoxShouldShow property is changed.
        /// </summary>
        public virtual void HaveBoxShouldShowChanged(bool arg1) {
        }
        /// <summary>
        /// This method will be invoked when the GetRecordRewardCmd command is executed.
        /// </summary>
        public virtual void GetRecordRewardCmdExecuted(GetRecordRewardCmdCommand command) {
        }
        /// <summary>
        /// This method will invoke the WinMainMenuCmd Command from Code
        /// </summary>
        public virtual void ExecuteWinMainMenuCmd() {
            var cmd = new WinMainMenuCmdCommand();
            cmd.Sender = this.WinScreen;
            this.WinScreen.WinMainMenuCmd.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the WinWatchRecordCmd Command from Code
        /// </summary>
        public virtual void ExecuteWinWatchRecordCmd() {
            var cmd = new WinWatchRecordCmdCommand();
            cmd.Sender = this.WinScreen;
            this.WinScreen.WinWatchRecordCmd.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the WinPublishRecordCmd Command from Code
        /// </summary>
        public virtual void ExecuteWinPublishRecordCmd() {
            var cmd = new WinPublishRecordCmdCommand();
            cmd.Sender = this.WinScreen;
            this.WinScreen.WinPublishRecordCmd.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the WinReplayCmd Command from Code
        /// </summary>
        public virtual void ExecuteWinReplayCmd() {
            var cmd = new WinReplayCmdCommand();
            cmd.Sender = this.WinScreen;
            this.WinScreen.WinReplayCmd.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the WinNextCmd Command from Code
        /// </summary>
        public virtual void ExecuteWinNextCmd() {
            var cmd = new WinNextCmdCommand();
            cmd.Sender = this.WinScreen;
            this.WinScreen.WinNextCmd.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the WinMagicCmd Command from Code
        /// </summary>
        public virtual void ExecuteWinMagicCmd() {
            var cmd = new WinMagicCmdCommand();
            cmd.Sender = this.WinScreen;
            this.WinScreen.WinMagicCmd.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the InitWinScreenData Command from Code
        /// </summary>
        public virtual void ExecuteInitWinScreenData() {
            var cmd = new InitWinScreenDataCommand();
            cmd.Sender = this.WinScreen;
            this.WinScreen.InitWinScreenData.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the GetBoxCmd Command from Code
        /// </summary>
        public virtual void ExecuteGetBoxCmd() {
            var cmd = new GetBoxCmdCommand();
            cmd.Sender = this.WinScreen;
            this.WinScreen.GetBoxCmd.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the GetRecordRewardCmd Command from Code
        /// </summary>
        public virtual void ExecuteGetRecordRewardCmd() {
            var cmd = new GetRecordRewardCmdCommand();
            cmd.Sender = this.WinScreen;
            this.WinScreen.GetRecordRewardCmd.OnNext(cmd);
        }
        /// <summary>
        /// Executes the WinMainMenuCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteWinMainMenuCmd(WinMainMenuCmdCommand command) {
            command.Sender = this.WinScreen;
            this.WinScreen.WinMainMenuCmd.OnNext(command);
        }
        /// <summary>
        /// Executes the WinWatchRecordCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteWinWatchRecordCmd(WinWatchRecordCmdCommand command) {
            command.Sender = this.WinScreen;
            this.WinScreen.WinWatchRecordCmd.OnNext(command);
        }
        /// <summary>
        /// Executes the WinPublishRecordCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteWinPublishRecordCmd(WinPublishRecordCmdCommand command) {
            command.Sender = this.WinScreen;
            this.WinScreen.WinPublishRecordCmd.OnNext(command);
        }
        /// <summary>
        /// Executes the WinReplayCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteWinReplayCmd(WinReplayCmdCommand command) {
            command.Sender = this.WinScreen;
            this.WinScreen.WinReplayCmd.OnNext(command);
        }
        /// <summary>
        /// Executes the WinNextCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteWinNextCmd(WinNextCmdCommand command) {
            command.Sender = this.WinScreen;
            this.WinScreen.WinNextCmd.OnNext(command);
        }
        /// <summary>
        /// Executes the WinMagicCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteWinMagicCmd(WinMagicCmdCommand command) {
            command.Sender = this.WinScreen;
            this.WinScreen.WinMagicCmd.OnNext(command);
        }
        /// <summary>
        /// Executes the InitWinScreenData Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteInitWinScreenData(InitWinScreenDataCommand command) {
            command.Sender = this.WinScreen;
            this.WinScreen.InitWinScreenData.OnNext(command);
        }
        /// <summary>
        /// Executes the GetBoxCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteGetBoxCmd(GetBoxCmdCommand command) {
            command.Sender = this.WinScreen;
            this.WinScreen.GetBoxCmd.OnNext(command);
        }
        /// <summary>
        /// Executes the GetRecordRewardCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteGetRecordRewardCmd(GetRecordRewardCmdCommand command) {
            command.Sender = this.WinScreen;
            this.WinScreen.GetRecordRewardCmd.OnNext(command);
        }
    }
}
