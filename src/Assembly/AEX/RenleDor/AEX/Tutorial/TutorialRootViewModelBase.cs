/*
 * Holds the tutorial root's observable state: the FlowStatus state machine, the stage id, the game
 * view model, an asset-bundle flag and the title view model, plus the ResetStage and
 * FinishTutorial command signals. Every backing property and signal stays null until Bind or a
 * setter assigns it. Until then, plain-value accessors such as StageId or FlowStatus dereference
 * null. Read and Write persist only the state name, the stage id and the bundle flag. FillCommands
 * and FillProperties describe the members to the framework.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class TutorialRootViewModelBase : ViewModel {
        /// <summary>
        /// Created in Bind under the name "FlowStatus". Read restores it by state name rather than
        /// through a plain value.
        /// </summary>
        private FlowStatusSM _FlowStatusProperty;
        
        private P<string> _StageIdProperty;
        
        private P<GameViewModel> _GameProperty;
        
        private P<bool> _AssetsBundleLoadedProperty;
        
        private P<TitleInTutorialViewModel> _TitleVMProperty;
        
        private Signal<ResetStageCommand> _ResetStage;
        
        private Signal<FinishTutorialCommand> _FinishTutorial;

        public TutorialRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual FlowStatusSM FlowStatusProperty {
            get {
                return _FlowStatusProperty;
            }
            set {
                _FlowStatusProperty = value;
            }
        }

        /// <summary>
        /// Gets or sets the machine's current state. FlowStatusProperty must already exist.
        /// </summary>
        public virtual Invert.StateMachine.State FlowStatus {
            get {
                return FlowStatusProperty.Value;
            }
            set {
                FlowStatusProperty.Value = value;
            }
        }

        public virtual P<string> StageIdProperty {
            get {
                return _StageIdProperty;
            }
            set {
                _StageIdProperty = value;
            }
        }

        public virtual P<GameViewModel> GameProperty {
            get {
                return _GameProperty;
            }
            set {
                _GameProperty = value;
            }
        }

        public virtual P<bool> AssetsBundleLoadedProperty {
            get {
                return _AssetsBundleLoadedProperty;
            }
            set {
                _AssetsBundleLoadedProperty = value;
            }
        }

        public virtual P<TitleInTutorialViewModel> TitleVMProperty {
            get {
                return _TitleVMProperty;
            }
            set {
                _TitleVMProperty = value;
            }
        }

        /// <summary>
        /// A plain-value wrapper over StageIdProperty. It serializes under the same "StageId" key
        /// that Bind gives the property.
        /// </summary>
        public virtual string StageId {
            get {
                return StageIdProperty.Value;
            }
            set {
                StageIdProperty.Value = value;
            }
        }

        public virtual GameViewModel Game {
            get {
                return GameProperty.Value;
            }
            set {
                GameProperty.Value = value;
            }
        }

        public virtual bool AssetsBundleLoaded {
            get {
                return AssetsBundleLoadedProperty.Value;
            }
            set {
                AssetsBundleLoadedProperty.Value = value;
            }
        }

        public virtual TitleInTutorialViewModel TitleVM {
            get {
                return TitleVMProperty.Value;
            }
            set {
                TitleVMProperty.Value = value;
            }
        }

        public virtual Signal<ResetStageCommand> ResetStage {
            get {
                return _ResetStage;
            }
            set {
                _ResetStage = value;
            }
        }

        public virtual Signal<FinishTutorialCommand> FinishTutorial {
            get {
                return _FinishTutorial;
            }
            set {
                _FinishTutorial = value;
            }
        }

        /// <summary>
        /// base.Bind runs first. Each P&lt;&gt; then gets this view model as owner and a name. The
        /// names "StageId", "AssetsBundleLoaded" and "FlowStatus" match the keys that Read and
        /// Write use.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.ResetStage = new Signal<ResetStageCommand>(this);
            this.FinishTutorial = new Signal<FinishTutorialCommand>(this);
            this._StageIdProperty = new P<string>(this, "StageId");
            this._GameProperty = new P<GameViewModel>(this, "Game");
            this._AssetsBundleLoadedProperty = new P<bool>(this, "AssetsBundleLoaded");
            this._TitleVMProperty = new P<TitleInTutorialViewModel>(this, "TitleVM");
            this._FlowStatusProperty = new FlowStatusSM(this, "FlowStatus");
        }
        
        public virtual void ExecuteResetStage() {
            // Each call publishes a new, empty command on the signal whose action
            // InitializeTutorialRoot sets to ResetStageHandler.
            ResetStage.OnNext(new ResetStageCommand());
        }
        
        public virtual void ExecuteFinishTutorial() {
            FinishTutorial.OnNext(new FinishTutorialCommand());
        }

        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // The state is restored by name through SetState. That name is the same string Write
            // stores from FlowStatus.Name. Game and TitleVM are not read, so they keep whatever
            // they held before.
            this._FlowStatusProperty.SetState(stream.DeserializeString("FlowStatus"));
            this.StageId = stream.DeserializeString("StageId");
            this.AssetsBundleLoaded = stream.DeserializeBool("AssetsBundleLoaded");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Write needs a current state, because Name is read from FlowStatus without a null
            // check.
            stream.SerializeString("FlowStatus", this.FlowStatus.Name);
            stream.SerializeString("StageId", StageId);
            stream.SerializeBool("AssetsBundleLoaded", AssetsBundleLoaded);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            // Both commands are listed with void as their parameter type, to match their empty
            // command classes.
            list.Add(new ViewModelCommandInfo("ResetStage", this.ResetStage) {
                    ParameterType = typeof(void)
                });
            list.Add(new ViewModelCommandInfo("FinishTutorial", this.FinishTutorial) {
                    ParameterType = typeof(void)
                });
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // The properties are listed in field order, and all five take the same four false
            // flags.
            list.Add(new ViewModelPropertyInfo(this._FlowStatusProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._StageIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._GameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._AssetsBundleLoadedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TitleVMProperty, false, false, false, false));
        }
    }
}
