/*
 * Holds seven boolean restriction flags and one parameterless command for the game-limit view
 * model. Each flag lives in a P<bool> wrapper, and a plain bool property reads and writes that
 * wrapper's Value. Bind must run before anything touches the plain properties, because the
 * wrappers and the signal stay null until Bind creates them. Read and Write carry the seven flags
 * through a serializer stream under matching string keys. FillCommands and FillProperties add the
 * same signal and wrappers to the lists the base class passes in, and GameLimitViewModel builds a
 * combined flag on top of these.
 */
using Invert.StateMachine;
using uFrame.MVVM;
using uFrame.Attributes;
using UnityEngine;

namespace RenleDor.AEX
{
    public class GameLimitViewModelBase : ViewModel
    {
        /// <summary>
        /// Each of these seven P&lt;bool&gt; fields is null until Bind creates it with the name its
        /// plain property carries, for example "CanNotDrawLine"; the plain bool properties below
        /// dereference them directly.
        /// </summary>
        private P<bool> _CanNotDrawLineProperty;

        private P<bool> _CanNotCreateObjectProperty;

        private P<bool> _CanNotCreateCircleObjectProperty;

        private P<bool> _CanNotCreateRectObjectProperty;

        private P<bool> _CanNotCutLineProperty;

        private P<bool> _CanNotCutObjectProperty;

        private P<bool> _CanNotRemoveProperty;

        /// <summary>
        /// Command stream fired by ExecuteLoadFromTiiSetting; like the flag wrappers it is created
        /// in Bind.
        /// </summary>
        private Signal<LoadFromTiiSettingCommand> _LoadFromTiiSetting;

        /// <summary>
        /// Passes the event aggregator to ViewModel unchanged; no wrapper exists yet, so the plain
        /// properties cannot be used until Bind runs.
        /// </summary>
        public GameLimitViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        /// <summary>
        /// The wrapper accessors are virtual and settable, so a subclass can swap a wrapper, and
        /// the plain CanNotDrawLine property then reads the replacement.
        /// </summary>
        public virtual P<bool> CanNotDrawLineProperty
        {
            get
            {
                return this._CanNotDrawLineProperty;
            }
            set
            {
                this._CanNotDrawLineProperty = value;
            }
        }

        public virtual P<bool> CanNotCreateObjectProperty
        {
            get
            {
                return this._CanNotCreateObjectProperty;
            }
            set
            {
                this._CanNotCreateObjectProperty = value;
            }
        }

        public virtual P<bool> CanNotCreateCircleObjectProperty
        {
            get
            {
                return this._CanNotCreateCircleObjectProperty;
            }
            set
            {
                this._CanNotCreateCircleObjectProperty = value;
            }
        }

        public virtual P<bool> CanNotCreateRectObjectProperty
        {
            get
            {
                return this._CanNotCreateRectObjectProperty;
            }
            set
            {
                this._CanNotCreateRectObjectProperty = value;
            }
        }

        public virtual P<bool> CanNotCutLineProperty
        {
            get
            {
                return this._CanNotCutLineProperty;
            }
            set
            {
                this._CanNotCutLineProperty = value;
            }
        }

        public virtual P<bool> CanNotCutObjectProperty
        {
            get
            {
                return this._CanNotCutObjectProperty;
            }
            set
            {
                this._CanNotCutObjectProperty = value;
            }
        }

        public virtual P<bool> CanNotRemoveProperty
        {
            get
            {
                return this._CanNotRemoveProperty;
            }
            set
            {
                this._CanNotRemoveProperty = value;
            }
        }

        /// <summary>
        /// Reading returns CanNotDrawLineProperty.Value and writing assigns it, so a change is
        /// stored in the wrapper rather than in a separate bool; the six plain flag properties that
        /// follow work the same way.
        /// </summary>
        public virtual bool CanNotDrawLine
        {
            get
            {
                return this.CanNotDrawLineProperty.Value;
            }
            set
            {
                this.CanNotDrawLineProperty.Value = value;
            }
        }

        public virtual bool CanNotCreateObject
        {
            get
            {
                return this.CanNotCreateObjectProperty.Value;
            }
            set
            {
                this.CanNotCreateObjectProperty.Value = value;
            }
        }

        public virtual bool CanNotCreateCircleObject
        {
            get
            {
                return this.CanNotCreateCircleObjectProperty.Value;
            }
            set
            {
                this.CanNotCreateCircleObjectProperty.Value = value;
            }
        }

        public virtual bool CanNotCreateRectObject
        {
            get
            {
                return this.CanNotCreateRectObjectProperty.Value;
            }
            set
            {
                this.CanNotCreateRectObjectProperty.Value = value;
            }
        }

        public virtual bool CanNotCutLine
        {
            get
            {
                return this.CanNotCutLineProperty.Value;
            }
            set
            {
                this.CanNotCutLineProperty.Value = value;
            }
        }

        public virtual bool CanNotCutObject
        {
            get
            {
                return this.CanNotCutObjectProperty.Value;
            }
            set
            {
                this.CanNotCutObjectProperty.Value = value;
            }
        }

        public virtual bool CanNotRemove
        {
            get
            {
                return this.CanNotRemoveProperty.Value;
            }
            set
            {
                this.CanNotRemoveProperty.Value = value;
            }
        }

        public virtual Signal<LoadFromTiiSettingCommand> LoadFromTiiSetting
        {
            get
            {
                return this._LoadFromTiiSetting;
            }
            set
            {
                this._LoadFromTiiSetting = value;
            }
        }

        public override void Bind()
        {
            // The base binding runs first; then each wrapper is created with the same name string
            // that Read and Write use as its stream key.
            base.Bind();
            // The signal is assigned through its virtual setter, while the seven flags are
            // assigned straight to their backing fields.
            this.LoadFromTiiSetting = new Signal<LoadFromTiiSettingCommand>(this);
            this._CanNotDrawLineProperty = new P<bool>(this, "CanNotDrawLine");
            this._CanNotCreateObjectProperty = new P<bool>(this, "CanNotCreateObject");
            this._CanNotCreateCircleObjectProperty = new P<bool>(this, "CanNotCreateCircleObject");
            this._CanNotCreateRectObjectProperty = new P<bool>(this, "CanNotCreateRectObject");
            this._CanNotCutLineProperty = new P<bool>(this, "CanNotCutLine");
            this._CanNotCutObjectProperty = new P<bool>(this, "CanNotCutObject");
            this._CanNotRemoveProperty = new P<bool>(this, "CanNotRemove");
        }

        /// <summary>
        /// Sends a new, empty LoadFromTiiSettingCommand into the signal, which exists only once
        /// Bind has run.
        /// </summary>
        public virtual void ExecuteLoadFromTiiSetting()
        {
            this.LoadFromTiiSetting.OnNext(new LoadFromTiiSettingCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            // Base state is read first, just as Write writes it first; the seven flags then follow
            // in the same order they are written.
            base.Read(stream);
            // Values go through the plain setters, so each one lands in its P<bool> wrapper; Bind
            // must already have run.
            this.CanNotDrawLine = stream.DeserializeBool("CanNotDrawLine");
            this.CanNotCreateObject = stream.DeserializeBool("CanNotCreateObject");
            this.CanNotCreateCircleObject = stream.DeserializeBool("CanNotCreateCircleObject");
            this.CanNotCreateRectObject = stream.DeserializeBool("CanNotCreateRectObject");
            this.CanNotCutLine = stream.DeserializeBool("CanNotCutLine");
            this.CanNotCutObject = stream.DeserializeBool("CanNotCutObject");
            this.CanNotRemove = stream.DeserializeBool("CanNotRemove");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Keys and order here must stay in step with Read; renaming a key on one side only
            // would leave the two sides naming different entries.
            stream.SerializeBool("CanNotDrawLine", this.CanNotDrawLine);
            stream.SerializeBool("CanNotCreateObject", this.CanNotCreateObject);
            stream.SerializeBool("CanNotCreateCircleObject", this.CanNotCreateCircleObject);
            stream.SerializeBool("CanNotCreateRectObject", this.CanNotCreateRectObject);
            stream.SerializeBool("CanNotCutLine", this.CanNotCutLine);
            stream.SerializeBool("CanNotCutObject", this.CanNotCutObject);
            stream.SerializeBool("CanNotRemove", this.CanNotRemove);
        }

        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registered with ParameterType void because ExecuteLoadFromTiiSetting sends a command
            // that carries no argument.
            list.Add(new ViewModelCommandInfo("LoadFromTiiSetting", this.LoadFromTiiSetting)
            {
                ParameterType = typeof(void)
            });
        }

        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Each flag wrapper is listed with the same four false arguments, in the order the
            // flags are declared and serialized.
            list.Add(new ViewModelPropertyInfo(this._CanNotDrawLineProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanNotCreateObjectProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanNotCreateCircleObjectProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanNotCreateRectObjectProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanNotCutLineProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanNotCutObjectProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanNotRemoveProperty, false, false, false, false));
        }
    }
}
