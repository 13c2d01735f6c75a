/*
 * Declares a uFrame view model for one compound item: ten observable values held in P<T> wrappers
 * and six command signals, all created in Bind rather than in the constructor. Each plain property
 * reads and writes through its wrapper's Value, so Bind must have run before any of them is used.
 * The Execute methods build a fresh command object and push it through the matching signal. Read
 * and Write move nine of the values through a keyed serializer stream, and FillCommands and
 * FillProperties register the signals and wrappers with the framework.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Serialization;
namespace RenleDor.AEX
{
	public class CompoundItemViewModelBase : ViewModel
	{
		
		/// <summary>
		/// Backing wrapper for GSize; it stays null until Bind assigns it, as do the other wrapper
		/// and signal fields below.
		/// </summary>
		private P<System.Int32> _GSizeProperty;
		
		private P<System.Int32> _NeedGDProperty;
		
		private P<System.Int32> _NeedTimeProperty;
		
		private P<System.Int32> _GValueProperty;
		
		private P<System.Int32> _GTypeProperty;
		
		private P<System.Boolean> _IsCompleteCompoundItemProperty;
		
		private P<System.Int32> _NeedTotalTimeProperty;
		
		private P<System.Int32> _CompoundPropValueProperty;
		
		private P<RenleDor.AEX.CompoundState> _CompoundStateProperty;
		
		private P<System.Boolean> _CompoundDisableProperty;
		
		/// <summary>
		/// Command signals; Bind creates each one with this view model as owner, and the Execute
		/// methods publish through them.
		/// </summary>
		private Signal<FreeCreateCmdCommand> _FreeCreateCmd;
		
		private Signal<UpdateCmdCommand> _UpdateCmd;
		
		private Signal<PayCreateCmdCommand> _PayCreateCmd;
		
		private Signal<ClickGetItemCmdCommand> _ClickGetItemCmd;
		
		private Signal<InitAfterBindCmdCommand> _InitAfterBindCmd;
		
		private Signal<ShowGetPropEffectCommand> _ShowGetPropEffect;
		
		/// <summary>
		/// Only hands the aggregator to the base; no wrapper or signal exists yet, so nothing may
		/// be read or set until Bind has run.
		/// </summary>
		public CompoundItemViewModelBase(IEventAggregator aggregator) : 
				base(aggregator)
		{
		}
		
		/// <summary>
		/// The wrapper accessors are virtual and settable, and the plain value properties below
		/// read through them, so replacing or overriding a wrapper changes where GSize and the
		/// others keep their value.
		/// </summary>
		public virtual P<System.Int32> GSizeProperty
		{
			get
			{
				return this._GSizeProperty;
			}
			set
			{
				this._GSizeProperty = value;
			}
		}
		
		public virtual P<System.Int32> NeedGDProperty
		{
			get
			{
				return this._NeedGDProperty;
			}
			set
			{
				this._NeedGDProperty = value;
			}
		}
		
		public virtual P<System.Int32> NeedTimeProperty
		{
			get
			{
				return this._NeedTimeProperty;
			}
			set
			{
				this._NeedTimeProperty = value;
			}
		}
		
		public virtual P<System.Int32> GValueProperty
		{
			get
			{
				return this._GValueProperty;
			}
			set
			{
				this._GValueProperty = value;
			}
		}
		
		public virtual P<System.Int32> GTypeProperty
		{
			get
			{
				return this._GTypeProperty;
			}
			set
			{
				this._GTypeProperty = value;
			}
		}
		
		public virtual P<System.Boolean> IsCompleteCompoundItemProperty
		{
			get
			{
				return this._IsCompleteCompoundItemProperty;
			}
			set
			{
				this._IsCompleteCompoundItemProperty = value;
			}
		}
		
		public virtual P<System.Int32> NeedTotalTimeProperty
		{
			get
			{
				return this._NeedTotalTimeProperty;
			}
			set
			{
				this._NeedTotalTimeProperty = value;
			}
		}
		
		public virtual P<System.Int32> CompoundPropValueProperty
		{
			get
			{
				return this._CompoundPropValueProperty;
			}
			set
			{
				this._CompoundPropValueProperty = value;
			}
		}
		
		public virtual P<RenleDor.AEX.CompoundState> CompoundStateProperty
		{
			get
			{
				return this._CompoundStateProperty;
			}
			set
			{
				this._CompoundStateProperty = value;
			}
		}
		
		public virtual P<System.Boolean> CompoundDisableProperty
		{
			get
			{
				return this._CompoundDisableProperty;
			}
			set
			{
				this._CompoundDisableProperty = value;
			}
		}
		
		/// <summary>
		/// Unwraps GSizeProperty.Value; every plain property in this block works the same way, so
		/// while the wrapper is still null both get and set throw NullReferenceException.
		/// </summary>
		public virtual System.Int32 GSize
		{
			get
			{
				return this.GSizeProperty.Value;
			}
			set
			{
				this.GSizeProperty.Value = value;
			}
		}
		
		public virtual System.Int32 NeedGD
		{
			get
			{
				return this.NeedGDProperty.Value;
			}
			set
			{
				this.NeedGDProperty.Value = value;
			}
		}
		
		public virtual System.Int32 NeedTime
		{
			get
			{
				return this.NeedTimeProperty.Value;
			}
			set
			{
				this.NeedTimeProperty.Value = value;
			}
		}
		
		public virtual System.Int32 GValue
		{
			get
			{
				return this.GValueProperty.Value;
			}
			set
			{
				this.GValueProperty.Value = value;
			}
		}
		
		public virtual System.Int32 GType
		{
			get
			{
				return this.GTypeProperty.Value;
			}
			set
			{
				this.GTypeProperty.Value = value;
			}
		}
		
		public virtual System.Boolean IsCompleteCompoundItem
		{
			get
			{
				return this.IsCompleteCompoundItemProperty.Value;
			}
			set
			{
				this.IsCompleteCompoundItemProperty.Value = value;
			}
		}
		
		public virtual System.Int32 NeedTotalTime
		{
			get
			{
				return this.NeedTotalTimeProperty.Value;
			}
			set
			{
				this.NeedTotalTimeProperty.Value = value;
			}
		}
		
		public virtual System.Int32 CompoundPropValue
		{
			get
			{
				return this.CompoundPropValueProperty.Value;
			}
			set
			{
				this.CompoundPropValueProperty.Value = value;
			}
		}
		
		public virtual RenleDor.AEX.CompoundState CompoundState
		{
			get
			{
				return this.CompoundStateProperty.Value;
			}
			set
			{
				this.CompoundStateProperty.Value = value;
			}
		}
		
		public virtual System.Boolean CompoundDisable
		{
			get
			{
				return this.CompoundDisableProperty.Value;
			}
			set
			{
				this.CompoundDisableProperty.Value = value;
			}
		}
		
		/// <summary>
		/// Signal accessors only store and return the field; Bind overwrites whatever was assigned
		/// here earlier.
		/// </summary>
		public virtual Signal<FreeCreateCmdCommand> FreeCreateCmd
		{
			get
			{
				return this._FreeCreateCmd;
			}
			set
			{
				this._FreeCreateCmd = value;
			}
		}
		
		public virtual Signal<UpdateCmdCommand> UpdateCmd
		{
			get
			{
				return this._UpdateCmd;
			}
			set
			{
				this._UpdateCmd = value;
			}
		}
		
		public virtual Signal<PayCreateCmdCommand> PayCreateCmd
		{
			get
			{
				return this._PayCreateCmd;
			}
			set
			{
				this._PayCreateCmd = value;
			}
		}
		
		public virtual Signal<ClickGetItemCmdCommand> ClickGetItemCmd
		{
			get
			{
				return this._ClickGetItemCmd;
			}
			set
			{
				this._ClickGetItemCmd = value;
			}
		}
		
		public virtual Signal<InitAfterBindCmdCommand> InitAfterBindCmd
		{
			get
			{
				return this._InitAfterBindCmd;
			}
			set
			{
				this._InitAfterBindCmd = value;
			}
		}
		
		public virtual Signal<ShowGetPropEffectCommand> ShowGetPropEffect
		{
			get
			{
				return this._ShowGetPropEffect;
			}
			set
			{
				this._ShowGetPropEffect = value;
			}
		}
		
		/// <summary>
		/// Calls base.Bind first, then creates all six signals and ten wrappers; the string given
		/// to each wrapper matches its public property name and, for the serialized values, the key
		/// used by Read and Write.
		/// </summary>
		public override void Bind()
		{
			base.Bind();
			this.FreeCreateCmd = new Signal<FreeCreateCmdCommand>(this);
			this.UpdateCmd = new Signal<UpdateCmdCommand>(this);
			this.PayCreateCmd = new Signal<PayCreateCmdCommand>(this);
			this.ClickGetItemCmd = new Signal<ClickGetItemCmdCommand>(this);
			this.InitAfterBindCmd = new Signal<InitAfterBindCmdCommand>(this);
			this.ShowGetPropEffect = new Signal<ShowGetPropEffectCommand>(this);
			this._GSizeProperty = new P<System.Int32>(this, "GSize");
			this._NeedGDProperty = new P<System.Int32>(this, "NeedGD");
			this._NeedTimeProperty = new P<System.Int32>(this, "NeedTime");
			this._GValueProperty = new P<System.Int32>(this, "GValue");
			this._GTypeProperty = new P<System.Int32>(this, "GType");
			this._IsCompleteCompoundItemProperty = new P<System.Boolean>(this, "IsCompleteCompoundItem");
			this._NeedTotalTimeProperty = new P<System.Int32>(this, "NeedTotalTime");
			this._CompoundPropValueProperty = new P<System.Int32>(this, "CompoundPropValue");
			this._CompoundStateProperty = new P<RenleDor.AEX.CompoundState>(this, "CompoundState");
			this._CompoundDisableProperty = new P<System.Boolean>(this, "CompoundDisable");
		}
		
		/// <summary>
		/// Each call allocates a new command object, so a handler never receives the same instance
		/// twice.
		/// </summary>
		public virtual void ExecuteFreeCreateCmd()
		{
			this.FreeCreateCmd.OnNext(new FreeCreateCmdCommand());
		}
		
		public virtual void ExecuteUpdateCmd()
		{
			this.UpdateCmd.OnNext(new UpdateCmdCommand());
		}
		
		/// <summary>
		/// Stores the caller's Action&lt;bool&gt; in the command's Argument, so whoever handles
		/// PayCreateCmd can call it back with a bool.
		/// </summary>
		public virtual void ExecutePayCreateCmd(System.Action<System.Boolean> argument)
		{
			this.PayCreateCmd.OnNext(new PayCreateCmdCommand {
				            Argument = argument});
		}
		
		public virtual void ExecuteClickGetItemCmd()
		{
			this.ClickGetItemCmd.OnNext(new ClickGetItemCmdCommand());
		}
		
		public virtual void ExecuteInitAfterBindCmd()
		{
			this.InitAfterBindCmd.OnNext(new InitAfterBindCmdCommand());
		}
		
		public virtual void ExecuteShowGetPropEffect()
		{
			this.ShowGetPropEffect.OnNext(new ShowGetPropEffectCommand());
		}
		
		/// <summary>
		/// Restores base state first, then assigns each value through its plain setter, so it
		/// passes through the wrapper's Value just as any other change would; Bind must have run or
		/// the first assignment throws.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
			base.Read(stream);
			// The keys here and in Write must stay identical; renaming one on only one side breaks
			// the pairing.
			this.GSize = stream.DeserializeInt("GSize");
			this.NeedGD = stream.DeserializeInt("NeedGD");
			this.NeedTime = stream.DeserializeInt("NeedTime");
			this.GValue = stream.DeserializeInt("GValue");
			this.GType = stream.DeserializeInt("GType");
			this.IsCompleteCompoundItem = stream.DeserializeBool("IsCompleteCompoundItem");
			this.NeedTotalTime = stream.DeserializeInt("NeedTotalTime");
			this.CompoundPropValue = stream.DeserializeInt("CompoundPropValue");
			this.CompoundDisable = stream.DeserializeBool("CompoundDisable");
		}
		
		/// <summary>
		/// Writes base state and then the same nine keys Read expects; CompoundState is written
		/// here under no key and not read back in Read, so it keeps its current value across a
		/// Read.
		/// </summary>
		public override void Write(ISerializerStream stream)
		{
			base.Write(stream);
			stream.SerializeInt("GSize", this.GSize);
			stream.SerializeInt("NeedGD", this.NeedGD);
			stream.SerializeInt("NeedTime", this.NeedTime);
			stream.SerializeInt("GValue", this.GValue);
			stream.SerializeInt("GType", this.GType);
			stream.SerializeBool("IsCompleteCompoundItem", this.IsCompleteCompoundItem);
			stream.SerializeInt("NeedTotalTime", this.NeedTotalTime);
			stream.SerializeInt("CompoundPropValue", this.CompoundPropValue);
			stream.SerializeBool("CompoundDisable", this.CompoundDisable);
		}
		
		/// <summary>
		/// Registers each signal under its name with the parameter type its Execute method takes;
		/// typeof(void) marks the five commands that carry no argument.
		/// </summary>
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("FreeCreateCmd", this.FreeCreateCmd) { ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("UpdateCmd", this.UpdateCmd) { ParameterType = typeof(void)});
			// PayCreateCmd alone declares Action<bool>, matching the argument of
			// ExecutePayCreateCmd.
			list.Add(new ViewModelCommandInfo("PayCreateCmd", this.PayCreateCmd) { ParameterType = typeof(System.Action<bool>)});
			list.Add(new ViewModelCommandInfo("ClickGetItemCmd", this.ClickGetItemCmd) { ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("InitAfterBindCmd", this.InitAfterBindCmd) { ParameterType = typeof(void)});
			list.Add(new ViewModelCommandInfo("ShowGetPropEffect", this.ShowGetPropEffect) { ParameterType = typeof(void)});
		}
		
		/// <summary>
		/// Adds all ten wrappers after the base's entries, each with every flag false.
		/// </summary>
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(_GSizeProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_NeedGDProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_NeedTimeProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_GValueProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_GTypeProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_IsCompleteCompoundItemProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_NeedTotalTimeProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_CompoundPropValueProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_CompoundStateProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(_CompoundDisableProperty, false, false, false, false));
		}
	}
}
