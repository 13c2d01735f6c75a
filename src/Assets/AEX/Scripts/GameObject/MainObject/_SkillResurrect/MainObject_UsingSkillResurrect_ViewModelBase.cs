/*
 * Extends the main-object view model with an extra-lives count and a parameterless resurrect
 * command signal. Bind, Read, Write and both Fill methods call the base version first and then add
 * these two members, so the base's values come before ExtraLifes in the stream and in the lists.
 */
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class MainObject_SkillResurrectViewModelBase : MainObjectViewModel
    {

        private P<int> _ExtraLifesProperty;

        private Signal<PreformResurrectCommand> _PreformResurrect;

        public MainObject_SkillResurrectViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual P<int> ExtraLifesProperty
        {
            get
            {
                return this._ExtraLifesProperty;
            }
            set
            {
                this._ExtraLifesProperty = value;
            }
        }

        public virtual int ExtraLifes
        {
            get
            {
                return this.ExtraLifesProperty.Value;
            }
            set
            {
                this.ExtraLifesProperty.Value = value;
            }
        }

        public virtual Signal<PreformResurrectCommand> PreformResurrect
        {
            get
            {
                return this._PreformResurrect;
            }
            set
            {
                this._PreformResurrect = value;
            }
        }

        public override void Bind()
        {
            // The ExtraLifes wrapper and the signal exist only after this runs, so ExtraLifes and
            // ExecutePreformResurrect cannot be used before Bind.
            base.Bind();
            this.PreformResurrect = new Signal<PreformResurrectCommand>(this);
            this._ExtraLifesProperty = new P<int>(this, "ExtraLifes");
        }

        public virtual void ExecutePreformResurrect()
        {
            this.PreformResurrect.OnNext(new PreformResurrectCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Read after the base values, mirroring Write; the key "ExtraLifes" matches the
            // wrapper name given in Bind.
            this.ExtraLifes = stream.DeserializeInt("ExtraLifes");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("ExtraLifes", this.ExtraLifes);
        }

        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registered as parameterless, since ExecutePreformResurrect sends an empty command.
            list.Add(new ViewModelCommandInfo("PreformResurrect", this.PreformResurrect)
            {
                ParameterType = typeof(void)
            });
        }

        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._ExtraLifesProperty, false, false, false, false));
        }
    }
}
