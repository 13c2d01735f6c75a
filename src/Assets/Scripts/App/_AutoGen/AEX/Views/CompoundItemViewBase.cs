/*
 * Serves as the base view for a compound item. It holds inspector-serialized starting values and
 * copies them into a CompoundItemViewModel when the model is initialized. In Bind it subscribes
 * overridable, empty handlers to some of that model's properties and commands, each gated by its
 * own _Bind flag. Data flows the other way through the Execute methods, which set the view model
 * as Sender on a command and push it into the matching command stream with OnNext. Subclasses
 * supply all behaviour by overriding the Changed and Executed handlers.
 */
namespace RenleDor.AEX
{
    using System;
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UnityEngine.Serialization;
    

    public class CompoundItemViewBase : ViewBase
    {
        
        /// <summary>
        /// _GSize through _CompoundDisable are starting values only. InitializeViewModel copies
        /// every one of them into the model, but Bind watches just some. _GType, _NeedTotalTime and
        /// _CompoundDisable have no binding toggle, so later changes to them reach no handler in
        /// this class.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GSize;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _NeedGD;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _NeedTime;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GValue;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _GType;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsCompleteCompoundItem;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _NeedTotalTime;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _CompoundPropValue;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public CompoundState _CompoundState;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _CompoundDisable;
        
        /// <summary>
        /// Each _BindX flag gates one subscription in Bind. Setting it false leaves the matching
        /// handler uncalled, even if a subclass overrides it.
        /// </summary>
        [UFToggleGroup("GSize")]
        [HideInInspector]
        public bool _BindGSize = true;
        
        /// <summary>
        /// Each _XOnlyWhenChanged flag is passed unchanged as the last argument of the matching
        /// BindProperty call. FormerlySerializedAs lets Unity load values that were saved under the
        /// older lower-case field name.
        /// </summary>
        [FormerlySerializedAs("_GSizeonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("GSize")]
        [SerializeField]
        protected bool _GSizeOnlyWhenChanged;
        
        [UFToggleGroup("NeedGD")]
        [HideInInspector]
        public bool _BindNeedGD = true;
        
        [FormerlySerializedAs("_NeedGDonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("NeedGD")]
        [SerializeField]
        protected bool _NeedGDOnlyWhenChanged;
        
        [UFToggleGroup("NeedTime")]
        [HideInInspector]
        public bool _BindNeedTime = true;
        
        [FormerlySerializedAs("_NeedTimeonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("NeedTime")]
        [SerializeField]
        protected bool _NeedTimeOnlyWhenChanged;
        
        [UFToggleGroup("GValue")]
        [HideInInspector]
        public bool _BindGValue = true;
        
        [FormerlySerializedAs("_GValueonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("GValue")]
        [SerializeField]
        protected bool _GValueOnlyWhenChanged;
        
        [UFToggleGroup("IsCompleteCompoundItem")]
        [HideInInspector]
        public bool _BindIsCompleteCompoundItem = true;
        
        [FormerlySerializedAs("_IsCompleteCompoundItemonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("IsCompleteCompoundItem")]
        [SerializeField]
        protected bool _IsCompleteCompoundItemOnlyWhenChanged;
        
        /// <summary>
        /// UpdateCmd and ShowGetPropEffect are commands rather than properties, so their toggles
        /// have no OnlyWhenChanged partner and they bind through BindCommandExecuted.
        /// </summary>
        [UFToggleGroup("UpdateCmd")]
        [HideInInspector]
        public bool _BindUpdateCmd = true;
        
        [UFToggleGroup("CompoundPropValue")]
        [HideInInspector]
        public bool _BindCompoundPropValue = true;
        
        [FormerlySerializedAs("_CompoundPropValueonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("CompoundPropValue")]
        [SerializeField]
        protected bool _CompoundPropValueOnlyWhenChanged;
        
        [UFToggleGroup("CompoundState")]
        [HideInInspector]
        public bool _BindCompoundState = true;
        
        [FormerlySerializedAs("_CompoundStateonlyWhenChanged")]
        [HideInInspector]
        [UFGroup("CompoundState")]
        [SerializeField]
        protected bool _CompoundStateOnlyWhenChanged;
        
        [UFToggleGroup("ShowGetPropEffect")]
        [HideInInspector]
        public bool _BindShowGetPropEffect = true;
        
        public CompoundItemViewBase()
        {
        }

        public override string DefaultIdentifier
        {
            get
            {
                
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// Names CompoundItemViewModel as the model type this view expects, which is the same type
        /// the CompoundItem property casts to.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                
                return typeof(CompoundItemViewModel);
            }
        }

        /// <summary>
        /// Casts ViewModelObject on every access. It throws InvalidCastException if a different
        /// model type is attached, and it yields null when none is attached, which makes every Bind
        /// or Execute call that dereferences it fail.
        /// </summary>
        public CompoundItemViewModel CompoundItem
        {
            get
            {
                
                return (CompoundItemViewModel)ViewModelObject;
            }
        }

        /// <summary>
        /// base.InitializeViewModel runs first, then the inspector values overwrite the model's
        /// fields, and the cast throws if model is not a CompoundItemViewModel. For example, a view
        /// with _GSize set to 3 in the inspector leaves the model with GSize 3 after this method,
        /// whatever value it held before.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            CompoundItemViewModel self = ((CompoundItemViewModel)(model));
            self.GSize = this._GSize;
            self.NeedGD = this._NeedGD;
            self.NeedTime = this._NeedTime;
            self.GValue = this._GValue;
            self.GType = this._GType;
            self.IsCompleteCompoundItem = this._IsCompleteCompoundItem;
            self.NeedTotalTime = this._NeedTotalTime;
            self.CompoundPropValue = this._CompoundPropValue;
            self.CompoundState = this._CompoundState;
            self.CompoundDisable = this._CompoundDisable;
        }

        public override void Bind()
        {

            // The base bindings are set up before this class adds its own. Each call below passes
            // this view together with one property or command of the model and the handler to
            // call.
            base.Bind();
            if (_BindGSize)
            {
				 ViewBindings.BindProperty(this, CompoundItem.GSizeProperty, this.GSizeChanged, this._GSizeOnlyWhenChanged);;
            }

            if (_BindNeedGD)
            {
				 ViewBindings.BindProperty(this, CompoundItem.NeedGDProperty, this.NeedGDChanged, this._NeedGDOnlyWhenChanged);;
            }

            if (_BindNeedTime)
            {
				 ViewBindings.BindProperty(this, CompoundItem.NeedTimeProperty, this.NeedTimeChanged, this._NeedTimeOnlyWhenChanged);;
            }

            if (_BindGValue)
            {
				 ViewBindings.BindProperty(this, CompoundItem.GValueProperty, this.GValueChanged, this._GValueOnlyWhenChanged);;
            }

            if (_BindIsCompleteCompoundItem)
            {
				 ViewBindings.BindProperty(this, CompoundItem.IsCompleteCompoundItemProperty, this.IsCompleteCompoundItemChanged, this._IsCompleteCompoundItemOnlyWhenChanged);;
            }

            if (_BindUpdateCmd)
            {
				 // Binds to the UpdateCmd stream itself, so UpdateCmdExecuted receives the
				 // UpdateCmdCommand instances pushed into it, including those sent by
				 // ExecuteUpdateCmd on this view.
				 ViewBindings.BindCommandExecuted(this, CompoundItem.UpdateCmd, this.UpdateCmdExecuted);;
            }

            if (_BindCompoundPropValue)
            {
				 ViewBindings.BindProperty(this, CompoundItem.CompoundPropValueProperty, this.CompoundPropValueChanged, this._CompoundPropValueOnlyWhenChanged);;
            }

            if (_BindCompoundState)
            {
				 ViewBindings.BindProperty(this, CompoundItem.CompoundStateProperty, this.CompoundStateChanged, this._CompoundStateOnlyWhenChanged);;
            }

            if (_BindShowGetPropEffect)
            {
				 ViewBindings.BindCommandExecuted(this, CompoundItem.ShowGetPropEffect, this.ShowGetPropEffectExecuted);;
            }

        }

        /// <summary>
        /// The Changed and Executed handlers are empty virtual hooks. The base class does nothing
        /// with the values it receives, so all reaction comes from overrides.
        /// </summary>
        public virtual void GSizeChanged(int arg1)
        {
        }

        public virtual void NeedGDChanged(int arg1)
        {
        }

        public virtual void NeedTimeChanged(int arg1)
        {
        }

        public virtual void GValueChanged(int arg1)
        {
        }

        public virtual void IsCompleteCompoundItemChanged(bool arg1)
        {
        }

        public virtual void UpdateCmdExecuted(UpdateCmdCommand command)
        {
        }

        public virtual void CompoundPropValueChanged(int arg1)
        {
        }

        public virtual void CompoundStateChanged(CompoundState arg1)
        {
        }

        public virtual void ShowGetPropEffectExecuted(ShowGetPropEffectCommand command)
        {
        }
        
        /// <summary>
        /// Parameterless Execute methods build a new command with only Sender set and push it into
        /// the model's stream with OnNext. They need a CompoundItemViewModel to be attached.
        /// </summary>
        public virtual void ExecuteFreeCreateCmd()
        {
                FreeCreateCmdCommand cmd = new FreeCreateCmdCommand();
                cmd.Sender = this.CompoundItem;
                this.CompoundItem.FreeCreateCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteUpdateCmd()
        {
                UpdateCmdCommand cmd = new UpdateCmdCommand();
                cmd.Sender = this.CompoundItem;
                this.CompoundItem.UpdateCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteClickGetItemCmd()
        {
                ClickGetItemCmdCommand cmd = new ClickGetItemCmdCommand();
                cmd.Sender = this.CompoundItem;
                this.CompoundItem.ClickGetItemCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteInitAfterBindCmd()
        {
                InitAfterBindCmdCommand cmd = new InitAfterBindCmdCommand();
                cmd.Sender = this.CompoundItem;
                this.CompoundItem.InitAfterBindCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteShowGetPropEffect()
        {
                ShowGetPropEffectCommand cmd = new ShowGetPropEffectCommand();
                cmd.Sender = this.CompoundItem;
                this.CompoundItem.ShowGetPropEffect.OnNext(cmd);
        }
        
        /// <summary>
        /// Overloads that take a command overwrite any Sender already set on it with this view's
        /// model before pushing it, so a command sent through them always names this view's model
        /// as its Sender.
        /// </summary>
        public virtual void ExecuteFreeCreateCmd(FreeCreateCmdCommand command)
        {
            command.Sender = this.CompoundItem;
            this.CompoundItem.FreeCreateCmd.OnNext(command);
        }
        
        public virtual void ExecuteUpdateCmd(UpdateCmdCommand command)
        {
            command.Sender = this.CompoundItem;
            this.CompoundItem.UpdateCmd.OnNext(command);
        }
        
        public virtual void ExecutePayCreateCmd(PayCreateCmdCommand command)
        {
            command.Sender = this.CompoundItem;
            this.CompoundItem.PayCreateCmd.OnNext(command);
        }
        
        /// <summary>
        /// Carries arg as the command's Argument, a callback taking a bool, for whatever handles
        /// PayCreateCmd to invoke. No parameterless overload exists for this command.
        /// </summary>
        public virtual void ExecutePayCreateCmd(Action<bool> arg)
        {
            PayCreateCmdCommand cmd = new PayCreateCmdCommand();
            cmd.Sender = this.CompoundItem;
            cmd.Argument = arg;
            this.CompoundItem.PayCreateCmd.OnNext(cmd);
        }
        
        public virtual void ExecuteClickGetItemCmd(ClickGetItemCmdCommand command)
        {
            command.Sender = this.CompoundItem;
            this.CompoundItem.ClickGetItemCmd.OnNext(command);
        }
        
        public virtual void ExecuteInitAfterBindCmd(InitAfterBindCmdCommand command)
        {
            command.Sender = this.CompoundItem;
            this.CompoundItem.InitAfterBindCmd.OnNext(command);
        }
        
        public virtual void ExecuteShowGetPropEffect(ShowGetPropEffectCommand command)
        {
            command.Sender = this.CompoundItem;
            this.CompoundItem.ShowGetPropEffect.OnNext(command);
        }
    }
}
