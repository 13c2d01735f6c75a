/*
 * Runs a main object's move-forward skill through a MainObject_SkillMoveForward_Status object and
 * two command signals. Bind builds the signals and the status, then subscribes each signal so that
 * every command it carries pushes true into the status's ToStandBy or ToPrimarySpirit trigger. The
 * Execute methods send fresh commands into the signals. Read and Write keep only the current
 * state's name, so Bind must come first for both.
 */
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;
using UniRx;

namespace RenleDor.AEX
{
    public class MainObject_SkillMoveForwardViewModelBase : MainObjectViewModel
    {

        /// <summary>
        /// Holds the current State in Value; the serializer stream stores it by name only.
        /// </summary>
        private MainObject_SkillMoveForward_Status _SkillStatusProperty;

        private Signal<MainObject_SkillMoveForward_ToStandByCommand> _MainObject_SkillMoveForward_ToStandBy;

        private Signal<MainObject_SkillMoveForward_ToPrimarySpiritCommand> _MainObject_SkillMoveForward_ToPrimarySpirit;

        public MainObject_SkillMoveForwardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual MainObject_SkillMoveForward_Status SkillStatusProperty
        {
            get
            {
                return this._SkillStatusProperty;
            }
            set
            {
                this._SkillStatusProperty = value;
            }
        }

        /// <summary>
        /// Plain State view of the status object's Value; Write reads its Name.
        /// </summary>
        public virtual State SkillStatus
        {
            get
            {
                return this.SkillStatusProperty.Value;
            }
            set
            {
                this.SkillStatusProperty.Value = value;
            }
        }

        public virtual Signal<MainObject_SkillMoveForward_ToStandByCommand> MainObject_SkillMoveForward_ToStandBy
        {
            get
            {
                return this._MainObject_SkillMoveForward_ToStandBy;
            }
            set
            {
                this._MainObject_SkillMoveForward_ToStandBy = value;
            }
        }

        public virtual Signal<MainObject_SkillMoveForward_ToPrimarySpiritCommand> MainObject_SkillMoveForward_ToPrimarySpirit
        {
            get
            {
                return this._MainObject_SkillMoveForward_ToPrimarySpirit;
            }
            set
            {
                this._MainObject_SkillMoveForward_ToPrimarySpirit = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // The signals must exist before Subscribe is called on them below. The status must
            // also exist before any command arrives, because the handlers use SkillStatusProperty
            // when they run.
            this.MainObject_SkillMoveForward_ToStandBy = new Signal<MainObject_SkillMoveForward_ToStandByCommand>(this);
            this.MainObject_SkillMoveForward_ToPrimarySpirit = new Signal<MainObject_SkillMoveForward_ToPrimarySpiritCommand>(this);
            this._SkillStatusProperty = new MainObject_SkillMoveForward_Status(this, "SkillStatus");
            // Spelled ToStandBy here, matching the status object's trigger name, unlike the drop
            // skill's ToStandby.
            this.MainObject_SkillMoveForward_ToStandBy.Subscribe((_) => {
                this.SkillStatusProperty.ToStandBy.OnNext(true);
            });
            // Each ToPrimarySpirit command becomes one true sent into the status's ToPrimarySpirit
            // trigger.
            this.MainObject_SkillMoveForward_ToPrimarySpirit.Subscribe((_) => {
                this.SkillStatusProperty.ToPrimarySpirit.OnNext(true);
            });
        }

        /// <summary>
        /// Sends a new command through the signal. Calling it before Bind throws, because the
        /// signal field is still null.
        /// </summary>
        public virtual void ExecuteMainObject_SkillMoveForward_ToStandBy()
        {
            this.MainObject_SkillMoveForward_ToStandBy.OnNext(new MainObject_SkillMoveForward_ToStandByCommand());
        }

        public virtual void ExecuteMainObject_SkillMoveForward_ToPrimarySpirit()
        {
            this.MainObject_SkillMoveForward_ToPrimarySpirit.OnNext(new MainObject_SkillMoveForward_ToPrimarySpiritCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Reads back the name Write stored and applies it with SetState on the status object
            // created in Bind.
            this._SkillStatusProperty.SetState(stream.DeserializeString("SkillStatus"));
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Stores only the state name, so a round trip restores which state was active and
            // nothing else about it.
            stream.SerializeString("SkillStatus", this.SkillStatus.Name);
        }

        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Listed under the same names as the signal properties, each with typeof(void) as
            // parameter type, because the Execute methods take no argument.
            list.Add(new ViewModelCommandInfo("MainObject_SkillMoveForward_ToStandBy", MainObject_SkillMoveForward_ToStandBy) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("MainObject_SkillMoveForward_ToPrimarySpirit", MainObject_SkillMoveForward_ToPrimarySpirit) {
                        ParameterType = typeof(void)});
        }

        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_SkillStatusProperty, false, false, false, false));
        }
    }
}
