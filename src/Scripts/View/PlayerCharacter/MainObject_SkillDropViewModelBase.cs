/*
 * Drives a main object's drop skill through a MainObject_SkillDrop_Status object and two command
 * signals. Bind creates both signals and the status, then subscribes each signal so that every
 * command it receives calls OnNext(true) on the matching ToStandby or ToPrimarySpirit trigger of
 * the status. The Execute methods feed new commands into those signals. Read and Write persist
 * only the current state's name, so Bind must come first for both.
 */
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;
using UniRx;

namespace RenleDor.AEX
{
    public class MainObject_SkillDropViewModelBase : MainObjectViewModel
    {

        /// <summary>
        /// Its Value is the current State; Read restores it by name through SetState.
        /// </summary>
        private MainObject_SkillDrop_Status _SkillStatusProperty;

        private Signal<MainObject_SkillDrop_ToStandbyCommand> _MainObject_SkillDrop_ToStandby;

        private Signal<MainObject_SkillDrop_ToPrimarySpiritCommand> _MainObject_SkillDrop_ToPrimarySpirit;

        public MainObject_SkillDropViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual MainObject_SkillDrop_Status SkillStatusProperty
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
        /// Exposes the status object's Value as a plain State; Write takes its Name.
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

        public virtual Signal<MainObject_SkillDrop_ToStandbyCommand> MainObject_SkillDrop_ToStandby
        {
            get
            {
                return this._MainObject_SkillDrop_ToStandby;
            }
            set
            {
                this._MainObject_SkillDrop_ToStandby = value;
            }
        }

        public virtual Signal<MainObject_SkillDrop_ToPrimarySpiritCommand> MainObject_SkillDrop_ToPrimarySpirit
        {
            get
            {
                return this._MainObject_SkillDrop_ToPrimarySpirit;
            }
            set
            {
                this._MainObject_SkillDrop_ToPrimarySpirit = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // Signals and status are created before the subscriptions below, because Subscribe is
            // called on the signals and the handlers dereference SkillStatusProperty when they
            // run.
            this.MainObject_SkillDrop_ToStandby = new Signal<MainObject_SkillDrop_ToStandbyCommand>(this);
            this.MainObject_SkillDrop_ToPrimarySpirit = new Signal<MainObject_SkillDrop_ToPrimarySpiritCommand>(this);
            this._SkillStatusProperty = new MainObject_SkillDrop_Status(this, "SkillStatus");
            // Each ToStandby command becomes one true pushed into the status's ToStandby trigger,
            // so ExecuteMainObject_SkillDrop_ToStandby ends up there.
            this.MainObject_SkillDrop_ToStandby.Subscribe((_) => {
                this.SkillStatusProperty.ToStandby.OnNext(true);
            });
            this.MainObject_SkillDrop_ToPrimarySpirit.Subscribe((_) => {
                this.SkillStatusProperty.ToPrimarySpirit.OnNext(true);
            });
        }

        /// <summary>
        /// Throws if Bind has not run, because the signal field is still null.
        /// </summary>
        public virtual void ExecuteMainObject_SkillDrop_ToStandby()
        {
            this.MainObject_SkillDrop_ToStandby.OnNext(new MainObject_SkillDrop_ToStandbyCommand());
        }

        public virtual void ExecuteMainObject_SkillDrop_ToPrimarySpirit()
        {
            this.MainObject_SkillDrop_ToPrimarySpirit.OnNext(new MainObject_SkillDrop_ToPrimarySpiritCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Restores the state from the name Write stored. The status field must already exist,
            // so Bind has to run before Read.
            this._SkillStatusProperty.SetState(stream.DeserializeString("SkillStatus"));
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Only the current state's Name goes into the stream, so this fails if SkillStatus is
            // null.
            stream.SerializeString("SkillStatus", this.SkillStatus.Name);
        }

        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Both commands are listed under the same names as their signal properties, each with
            // typeof(void) as parameter type because the Execute methods take no argument.
            list.Add(new ViewModelCommandInfo("MainObject_SkillDrop_ToStandby", MainObject_SkillDrop_ToStandby) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("MainObject_SkillDrop_ToPrimarySpirit", MainObject_SkillDrop_ToPrimarySpirit) {
                        ParameterType = typeof(void)});
        }

        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_SkillStatusProperty, false, false, false, false));
        }
    }
}
