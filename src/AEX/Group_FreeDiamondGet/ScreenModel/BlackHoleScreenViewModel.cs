/*
 * A view model that adds one serialized int, RemainTime, and one no-argument command to
 * MenuCommonScreenViewModel. Bind creates both after the base class's binding. Until it runs,
 * RemainTime's getter and setter, Read, Write and ExecuteReplayBlackHoleLevelCmd all fail on a
 * null. Read and Write store RemainTime under the key "RemainTime", which must stay the same in
 * both.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX {
    public class BlackHoleScreenViewModel : MenuCommonScreenViewModel {
        private P<int> _RemainTimeProperty;
        
        private Signal<ReplayBlackHoleLevelCmdCommand> _ReplayBlackHoleLevelCmd;

        public BlackHoleScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }

        public virtual P<int> RemainTimeProperty {
            get {
                return _RemainTimeProperty;
            }
            set {
                _RemainTimeProperty = value;
            }
        }

        /// <summary>
        /// Forwards to RemainTimeProperty.Value, so it throws before Bind while that property is
        /// still null.
        /// </summary>
        public virtual int RemainTime {
            get {
                return RemainTimeProperty.Value;
            }
            set {
                RemainTimeProperty.Value = value;
            }
        }

        public virtual Signal<ReplayBlackHoleLevelCmdCommand> ReplayBlackHoleLevelCmd {
            get {
                return _ReplayBlackHoleLevelCmd;
            }
            set {
                _ReplayBlackHoleLevelCmd = value;
            }
        }

        public override void Bind() {
            base.Bind();
            this.ReplayBlackHoleLevelCmd = new Signal<ReplayBlackHoleLevelCmdCommand>(this);
            // Assigns the field directly, so an override of RemainTimeProperty's setter is not
            // called here, unlike the signal's setter on the line above.
            this._RemainTimeProperty = new P<int>(this, "RemainTime");
        }
        
        public virtual void ExecuteReplayBlackHoleLevelCmd() {
            ReplayBlackHoleLevelCmd.OnNext(new ReplayBlackHoleLevelCmdCommand());
        }

        /// <summary>
        /// The key "RemainTime" here must equal the one Write uses.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.RemainTime = stream.DeserializeInt("RemainTime");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("RemainTime", RemainTime);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ReplayBlackHoleLevelCmd", this.ReplayBlackHoleLevelCmd) {
                    ParameterType = typeof(void)
                });
        }

        /// <summary>
        /// Adds one entry after the base class's entries, with all four flags false.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._RemainTimeProperty, false, false, false, false));
        }
    }
}
