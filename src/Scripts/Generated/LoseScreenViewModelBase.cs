/*
 * Holds the lose screen's bindable state: a best score, a level name and five parameterless
 * commands. Bind must run before anything else, because it creates every signal and property
 * holder. Until then the backing fields are null, so the value accessors and Execute methods would
 * dereference null and the Fill methods would register null entries. Each Execute method pushes a
 * fresh command object through its signal. FillCommands and FillProperties expose these members to
 * the framework by name. Only the best score takes part in serialization.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class LoseScreenViewModelBase : LeaderboardRightScreenViewModel {
        /// <summary>
        /// Backing holder for BestScore; it stays null until Bind or the setter assigns one.
        /// </summary>
        private P<int> _BestScoreProperty;
        
        private P<string> _LevelNameProperty;
        
        /// <summary>
        /// Command signals, one per lose-screen action, each created in Bind with this view model
        /// as owner.
        /// </summary>
        private Signal<LoseMainMenuCmdCommand> _LoseMainMenuCmd;
        
        private Signal<LoseWatchRecordCmdCommand> _LoseWatchRecordCmd;
        
        private Signal<LoseHelpCmdCommand> _LoseHelpCmd;
        
        private Signal<LoseReplayCmdCommand> _LoseReplayCmd;
        
        private Signal<LoseMagicCmdCommand> _LoseMagicCmd;

        public LoseScreenViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<int> BestScoreProperty {
            get {
                return _BestScoreProperty;
            }
            set {
                _BestScoreProperty = value;
            }
        }

        public virtual P<string> LevelNameProperty {
            get {
                return _LevelNameProperty;
            }
            set {
                _LevelNameProperty = value;
            }
        }

        /// <summary>
        /// Plain-value view over BestScoreProperty: reads and writes go to the holder's Value, so
        /// replacing the holder through BestScoreProperty changes what this accessor reaches.
        /// </summary>
        public virtual int BestScore {
            get {
                return BestScoreProperty.Value;
            }
            set {
                BestScoreProperty.Value = value;
            }
        }

        public virtual string LevelName {
            get {
                return LevelNameProperty.Value;
            }
            set {
                LevelNameProperty.Value = value;
            }
        }

        public virtual Signal<LoseMainMenuCmdCommand> LoseMainMenuCmd {
            get {
                return _LoseMainMenuCmd;
            }
            set {
                _LoseMainMenuCmd = value;
            }
        }

        public virtual Signal<LoseWatchRecordCmdCommand> LoseWatchRecordCmd {
            get {
                return _LoseWatchRecordCmd;
            }
            set {
                _LoseWatchRecordCmd = value;
            }
        }

        public virtual Signal<LoseHelpCmdCommand> LoseHelpCmd {
            get {
                return _LoseHelpCmd;
            }
            set {
                _LoseHelpCmd = value;
            }
        }

        public virtual Signal<LoseReplayCmdCommand> LoseReplayCmd {
            get {
                return _LoseReplayCmd;
            }
            set {
                _LoseReplayCmd = value;
            }
        }

        public virtual Signal<LoseMagicCmdCommand> LoseMagicCmd {
            get {
                return _LoseMagicCmd;
            }
            set {
                _LoseMagicCmd = value;
            }
        }

        /// <summary>
        /// Runs the base binding first, then builds the five signals and two holders. Calling it
        /// again replaces each holder with a new object, so anything still referencing an old one
        /// is no longer connected to this view model's accessors.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.LoseMainMenuCmd = new Signal<LoseMainMenuCmdCommand>(this);
            this.LoseWatchRecordCmd = new Signal<LoseWatchRecordCmdCommand>(this);
            this.LoseHelpCmd = new Signal<LoseHelpCmdCommand>(this);
            this.LoseReplayCmd = new Signal<LoseReplayCmdCommand>(this);
            this.LoseMagicCmd = new Signal<LoseMagicCmdCommand>(this);
            this._BestScoreProperty = new P<int>(this, "BestScore");
            this._LevelNameProperty = new P<string>(this, "LevelName");
        }
        
        /// <summary>
        /// Each Execute method sends a new, empty command object through its signal; calling one
        /// before Bind dereferences a null signal.
        /// </summary>
        public virtual void ExecuteLoseMainMenuCmd() {
            LoseMainMenuCmd.OnNext(new LoseMainMenuCmdCommand());
        }
        
        public virtual void ExecuteLoseWatchRecordCmd() {
            LoseWatchRecordCmd.OnNext(new LoseWatchRecordCmdCommand());
        }
        
        public virtual void ExecuteLoseHelpCmd() {
            LoseHelpCmd.OnNext(new LoseHelpCmdCommand());
        }
        
        public virtual void ExecuteLoseReplayCmd() {
            LoseReplayCmd.OnNext(new LoseReplayCmdCommand());
        }
        
        public virtual void ExecuteLoseMagicCmd() {
            LoseMagicCmd.OnNext(new LoseMagicCmdCommand());
        }

        /// <summary>
        /// Restores the base state, then BestScore only; LevelName is neither read nor written, so
        /// it keeps whatever value it had. Assigning through BestScore needs Bind to have created
        /// the holder.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.BestScore = stream.DeserializeInt("BestScore");
        }
        
        /// <summary>
        /// Writes the base state first, then uses the same BestScore key that Read looks up,
        /// matching Read's order.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("BestScore", BestScore);
        }

        /// <summary>
        /// Registers each command under its string name after the base entries; ParameterType void
        /// marks that none of them carries an argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("LoseMainMenuCmd", this.LoseMainMenuCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("LoseWatchRecordCmd", this.LoseWatchRecordCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("LoseHelpCmd", this.LoseHelpCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("LoseReplayCmd", this.LoseReplayCmd) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("LoseMagicCmd", this.LoseMagicCmd) {
                    ParameterType = typeof(void)
                });
        }

        /// <summary>
        /// Registers both holders straight from the backing fields, so this must run after Bind to
        /// list real objects rather than nulls.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._BestScoreProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LevelNameProperty, false, false, false, false));
        }
    }
}
