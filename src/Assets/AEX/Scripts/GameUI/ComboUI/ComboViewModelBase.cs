/*
 * Holds a combo display's Level and LastSecond values, each in a P<T> wrapper behind a plain
 * property, plus three parameterless command signals: ComboIn, ComboOut and ComboOutQuick. Bind
 * creates the signals and wrappers, so the plain properties and Execute methods need it to have
 * run. Read and Write carry Level and then LastSecond after the base state, under matching keys.
 * The Fill methods list the three commands and two wrappers for the base class, and ComboViewModel
 * derives from this class without changes.
 */
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class ComboViewModelBase : ViewModel
    {

        /// <summary>
        /// Both wrappers stay null until Bind, and the plain Level and LastSecond properties
        /// dereference them directly.
        /// </summary>
        private P<int> _LevelProperty;

        private P<float> _LastSecondProperty;

        private Signal<ComboInCommand> _ComboIn;

        private Signal<ComboOutCommand> _ComboOut;

        private Signal<ComboOutQuickCommand> _ComboOutQuick;

        public ComboViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual P<int> LevelProperty
        {
            get
            {
                return this._LevelProperty;
            }
            set
            {
                this._LevelProperty = value;
            }
        }

        public virtual P<float> LastSecondProperty
        {
            get
            {
                return this._LastSecondProperty;
            }
            set
            {
                this._LastSecondProperty = value;
            }
        }

        /// <summary>
        /// Writing Level assigns LevelProperty.Value, so the change is stored in the wrapper;
        /// LastSecond works the same way.
        /// </summary>
        public virtual int Level
        {
            get
            {
                return this.LevelProperty.Value;
            }
            set
            {
                this.LevelProperty.Value = value;
            }
        }

        public virtual float LastSecond
        {
            get
            {
                return this.LastSecondProperty.Value;
            }
            set
            {
                this.LastSecondProperty.Value = value;
            }
        }

        public virtual Signal<ComboInCommand> ComboIn
        {
            get
            {
                return this._ComboIn;
            }
            set
            {
                this._ComboIn = value;
            }
        }

        public virtual Signal<ComboOutCommand> ComboOut
        {
            get
            {
                return this._ComboOut;
            }
            set
            {
                this._ComboOut = value;
            }
        }

        public virtual Signal<ComboOutQuickCommand> ComboOutQuick
        {
            get
            {
                return this._ComboOutQuick;
            }
            set
            {
                this._ComboOutQuick = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // The three signals are created before the two wrappers, and each wrapper gets the
            // name its serializer key uses.
            this.ComboIn = new Signal<ComboInCommand>(this);
            this.ComboOut = new Signal<ComboOutCommand>(this);
            this.ComboOutQuick = new Signal<ComboOutQuickCommand>(this);
            this._LevelProperty = new P<int>(this, "Level");
            this._LastSecondProperty = new P<float>(this, "LastSecond");
        }

        /// <summary>
        /// Each Execute method sends a new, empty command into its own signal; none of them touches
        /// Level or LastSecond.
        /// </summary>
        public virtual void ExecuteComboIn()
        {
            this.ComboIn.OnNext(new ComboInCommand());
        }

        public virtual void ExecuteComboOut()
        {
            this.ComboOut.OnNext(new ComboOutCommand());
        }

        public virtual void ExecuteComboOutQuick()
        {
            this.ComboOutQuick.OnNext(new ComboOutQuickCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Base state comes first, then Level as an int and LastSecond as a float, in the order
            // Write produces them.
            this.Level = stream.DeserializeInt("Level");
            this.LastSecond = stream.DeserializeFloat("LastSecond");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("Level", this.Level);
            stream.SerializeFloat("LastSecond", this.LastSecond);
        }

        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // All three commands are registered with ParameterType void, matching their empty
            // command objects.
            list.Add(new ViewModelCommandInfo("ComboIn", this.ComboIn)
            {
                ParameterType = typeof(void)
            });
            list.Add(new ViewModelCommandInfo("ComboOut", this.ComboOut)
            {
                ParameterType = typeof(void)
            });
            list.Add(new ViewModelCommandInfo("ComboOutQuick", this.ComboOutQuick)
            {
                ParameterType = typeof(void)
            });
        }

        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._LevelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._LastSecondProperty, false, false, false, false));
        }
    }
}
