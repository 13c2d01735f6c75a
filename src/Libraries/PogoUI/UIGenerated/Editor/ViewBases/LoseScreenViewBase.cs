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
	public class LoseScreenViewBase : LeaderboardRightScreenView {
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _BestScore;
        
        [SerializeField]
        [UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public string _LevelName;
        
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("_BestScoreonlyWhenChanged")]
        [UFGroup("BestScore")]
        [UnityEngine.HideInInspector]
        protected bool _BestScoreOnlyWhenChanged;
        
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("_LevelNameonlyWhenChanged")]
        [UFGroup("LevelName")]
        [UnityEngine.HideInInspector]
        protected bool _LevelNameOnlyWhenChanged;
        
        [UFToggleGroup("BestScore")]
        [UnityEngine.HideInInspector]
        public bool _BindBestScore = true;
        
        [UFToggleGroup("LevelName")]
        [UnityEngine.HideInInspector]
        public bool _BindLevelName = true;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType {
            get {
                return typeof (LoseScreenViewModel);
            }
        }
        
        public LoseScreenViewModel LoseScreen    {
            get {
                return ((LoseScreenViewModel)(ViewModelObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var vm = ((LoseScreenViewModel)(model));
            vm.BestScore = this._BestScore;
            vm.LevelName = this._LevelName;
        }
        public override void Bind() {
            base.Bind();
            // Property Bindings
            if (this._BindBestScore) {
                this.BindProperty<int>(this.LoseScreen.BestScoreProperty, this.BestScoreChanged, this._BestScoreOnlyWhenChanged);
            }
            if (this._BindLevelName) {
                this.BindProperty<string>(this.LoseScreen.LevelNameProperty, this.LevelNameChanged, this._LevelNameOnlyWhenChanged);
            }
        }
        /// <summary>
        /// This method will be invoked when the BestScore property is changed.
        /// </summary>
        public virtual void BestScoreChanged(int arg1) {
        }
        /// <summary>
        /// This method will be invoked when the LevelName property is changed.
        /// </summary>
        public virtual void LevelNameChanged(string arg1) {
        }
        /// <summary>
        /// This method will invoke the LoseMainMenuCmd Command from Code
        /// </summary>
        public virtual void ExecuteLoseMainMenuCmd() {
            var cmd = new LoseMainMenuCmdCommand();
            cmd.Sender = this.LoseScreen;
            this.LoseScreen.LoseMainMenuCmd.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the LoseWatchRecordCmd Command from Code
        /// </summary>
        public virtual void ExecuteLoseWatchRecordCmd() {
            var cmd = new LoseWatchRecordCmdCommand();
            cmd.Sender = this.LoseScreen;
            this.LoseScreen.LoseWatchRecordCmd.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the LoseHelpCmd Command from Code
        /// </summary>
        public virtual void ExecuteLoseHelpCmd() {
            var cmd = new LoseHelpCmdCommand();
            cmd.Sender = this.LoseScreen;
            this.LoseScreen.LoseHelpCmd.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the LoseReplayCmd Command from Code
        /// </summary>
        public virtual void ExecuteLoseReplayCmd() {
            var cmd = new LoseReplayCmdCommand();
            cmd.Sender = this.LoseScreen;
            this.LoseScreen.LoseReplayCmd.OnNext(cmd);
        }
        /// <summary>
        /// This method will invoke the LoseMagicCmd Command from Code
        /// </summary>
        public virtual void ExecuteLoseMagicCmd() {
            var cmd = new LoseMagicCmdCommand();
            cmd.Sender = this.LoseScreen;
            this.LoseScreen.LoseMagicCmd.OnNext(cmd);
        }
        /// <summary>
        /// Executes the LoseMainMenuCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteLoseMainMenuCmd(LoseMainMenuCmdCommand command) {
            command.Sender = this.LoseScreen;
            this.LoseScreen.LoseMainMenuCmd.OnNext(command);
        }
        /// <summary>
        /// Executes the LoseWatchRecordCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteLoseWatchRecordCmd(LoseWatchRecordCmdCommand command) {
            command.Sender = this.LoseScreen;
            this.LoseScreen.LoseWatchRecordCmd.OnNext(command);
        }
        /// <summary>
        /// Executes the LoseHelpCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteLoseHelpCmd(LoseHelpCmdCommand command) {
            command.Sender = this.LoseScreen;
            this.LoseScreen.LoseHelpCmd.OnNext(command);
        }
        /// <summary>
        /// Executes the LoseReplayCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteLoseReplayCmd(LoseReplayCmdCommand command) {
            command.Sender = this.LoseScreen;
            this.LoseScreen.LoseReplayCmd.OnNext(command);
        }
        /// <summary>
        /// Executes the LoseMagicCmd Command from Code (Advanced Use Only)
        /// </summary>
        public virtual void ExecuteLoseMagicCmd(LoseMagicCmdCommand command) {
            command.Sender = this.LoseScreen;
            this.LoseScreen.LoseMagicCmd.OnNext(command);
        }
    }
}
