/*
 * Defines the step screen's view model. An outer class adds two injected services to a generated
 * base. The base holds six observable integers named StepCount1 to 3 and StepGD1 to 3, plus a
 * Vector3 position. It also exposes three command signals: one moves to the game HUD, one asks to
 * buy with an integer argument, and one reports a successful purchase. Bind must run before
 * anything else, because it creates every signal and property object. The Execute methods publish
 * into the signals, Read and Write save the seven values under fixed keys, and the Fill methods
 * register them by name.
 */
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Serialization;
using uFrame.Attributes;
using UnityEngine;
namespace RenleDor.AEX
{
    /// <summary>
    /// Adds two services that the IOC container fills through [Inject]. Neither is used by any code
    /// in this file.
    /// </summary>
    public class StepScreenViewModel : StepScreenViewModelBase
    {
        [Inject]
        public DataService DataService;
        
        [Inject]
        public TIIService tiiService;
        
        public StepScreenViewModel (IEventAggregator aggregator) : base (aggregator)
        {
        }
    }
    /// <summary>
    /// Base class that owns the step screen's reactive state and commands. It chains to the menu
    /// screen view model for Bind, Read, Write and both Fill methods, calling the base version
    /// first each time.
    /// </summary>
    public class StepScreenViewModelBase : MenuCommonScreenViewModel
    {
        private P<int> _StepCount1Property;
        
        private P<int> _StepCount2Property;
        
        private P<int> _StepCount3Property;
        
        private P<int> _StepGD1Property;
        
        private P<int> _StepGD2Property;
        
        private P<int> _StepGD3Property;
        
        private P<Vector3> _PositionProperty;
        
        private Signal<StepToGameHudCommand> _StepToGameHud;
        
        private Signal<BuyStepCmdCommand> _BuyStepCmd;
        
        private Signal<BuyStepSuccessCallBackCmdCommand> _BuyStepSuccessCallBackCmd;
        
        public StepScreenViewModelBase (IEventAggregator aggregator) : base (aggregator)
        {
        }
        
        /// <summary>
        /// Each wrapper property returns or swaps the P object itself. Assigning a new one
        /// redirects later value reads and writes, but anything still holding the old object keeps
        /// seeing the old one.
        /// </summary>
        public virtual P<int> StepCount1Property
        {
            get
            {
                return _StepCount1Property;
            }
            set
            {
                _StepCount1Property = value;
            }
        }
        
        public virtual P<int> StepCount2Property
        {
            get
            {
                return _StepCount2Property;
            }
            set
            {
                _StepCount2Property = value;
            }
        }
        
        public virtual P<int> StepCount3Property
        {
            get
            {
                return _StepCount3Property;
            }
            set
            {
                _StepCount3Property = value;
            }
        }
        
        public virtual P<int> StepGD1Property
        {
            get
            {
                return _StepGD1Property;
            }
            set
            {
                _StepGD1Property = value;
            }
        }
        
        public virtual P<int> StepGD2Property
        {
            get
            {
                return _StepGD2Property;
            }
            set
            {
                _StepGD2Property = value;
            }
        }
        
        public virtual P<int> StepGD3Property
        {
            get
            {
                return _StepGD3Property;
            }
            set
            {
                _StepGD3Property = value;
            }
        }
        
        public virtual P<Vector3> PositionProperty
        {
            get
            {
                return _PositionProperty;
            }
            set
            {
                _PositionProperty = value;
            }
        }
        
        /// <summary>
        /// The value accessors dereference the P objects, so they throw a null reference if used
        /// before Bind has created them.
        /// </summary>
        public virtual int StepCount1
        {
            get
            {
                return StepCount1Property.Value;
            }
            set
            {
                StepCount1Property.Value = value;
            }
        }
        
        public virtual int StepCount2
        {
            get
            {
                return StepCount2Property.Value;
            }
            set
            {
                StepCount2Property.Value = value;
            }
        }
        
        public virtual int StepCount3
        {
            get
            {
                return StepCount3Property.Value;
            }
            set
            {
                StepCount3Property.Value = value;
            }
        }
        
        public virtual int StepGD1
        {
            get
            {
                return StepGD1Property.Value;
            }
            set
            {
                StepGD1Property.Value = value;
            }
        }
        
        public virtual int StepGD2
        {
            get
            {
                return StepGD2Property.Value;
            }
            set
            {
                StepGD2Property.Value = value;
            }
        }
        
        public virtual int StepGD3
        {
            get
            {
                return StepGD3Property.Value;
            }
            set
            {
                StepGD3Property.Value = value;
            }
        }
        
        public virtual Vector3 Position
        {
            get
            {
                return PositionProperty.Value;
            }
            set
            {
                PositionProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Each signal carries commands of one type. The Execute methods below publish into them
        /// through OnNext.
        /// </summary>
        public virtual Signal<StepToGameHudCommand> StepToGameHud
        {
            get
            {
                return _StepToGameHud;
            }
            set
            {
                _StepToGameHud = value;
            }
        }
        
        public virtual Signal<BuyStepCmdCommand> BuyStepCmd
        {
            get
            {
                return _BuyStepCmd;
            }
            set
            {
                _BuyStepCmd = value;
            }
        }
        
        public virtual Signal<BuyStepSuccessCallBackCmdCommand> BuyStepSuccessCallBackCmd
        {
            get
            {
                return _BuyStepSuccessCallBackCmd;
            }
            set
            {
                _BuyStepSuccessCallBackCmd = value;
            }
        }
        
        /// <summary>
        /// base.Bind runs first so inherited members exist before this level adds its own. The
        /// three signals and then the seven properties are created here, and every Execute, Read,
        /// Write and value accessor needs them to be non-null.
        /// </summary>
        public override void Bind ()
        {
            base.Bind();
            this.StepToGameHud = new Signal<StepToGameHudCommand>(this);
            this.BuyStepCmd = new Signal<BuyStepCmdCommand>(this);
            this.BuyStepSuccessCallBackCmd = new Signal<BuyStepSuccessCallBackCmdCommand>(this);
            // Initialize Properties
            this._StepCount1Property = new P<int>(this, "StepCount1");
            this._StepCount2Property = new P<int>(this, "StepCount2");
            this._StepCount3Property = new P<int>(this, "StepCount3");
            this._StepGD1Property = new P<int>(this, "StepGD1");
            this._StepGD2Property = new P<int>(this, "StepGD2");
            this._StepGD3Property = new P<int>(this, "StepGD3");
            this._PositionProperty = new P<Vector3>(this, "Position");
        }
        
        /// <summary>
        /// Publishes a fresh, empty command on each call, so subscribers get a new instance every
        /// time.
        /// </summary>
        public virtual void ExecuteStepToGameHud ()
        {
            this.StepToGameHud.OnNext(new StepToGameHudCommand());
        }
        
        /// <summary>
        /// Wraps the integer in a command object. For example, ExecuteBuyStepCmd(2) publishes a
        /// BuyStepCmdCommand whose Argument is 2.
        /// </summary>
        public virtual void ExecuteBuyStepCmd (int argument)
        {
            this.BuyStepCmd.OnNext(new BuyStepCmdCommand(){Argument = argument});
        }
        
        /// <summary>
        /// Like StepToGameHud, it takes no argument and publishes a new command object on each
        /// call.
        /// </summary>
        public virtual void ExecuteBuyStepSuccessCallBackCmd ()
        {
            this.BuyStepSuccessCallBackCmd.OnNext(new BuyStepSuccessCallBackCmdCommand());
        }
        
        /// <summary>
        /// Reads the same seven keys that Write stores. Each assignment goes through the value
        /// setters, so the properties must already exist, which means Bind has to run before Read.
        /// </summary>
        public override void Read (ISerializerStream stream)
        {
            base.Read(stream);
            this.StepCount1 = stream.DeserializeInt("StepCount1");
            this.StepCount2 = stream.DeserializeInt("StepCount2");
            this.StepCount3 = stream.DeserializeInt("StepCount3");
            this.StepGD1 = stream.DeserializeInt("StepGD1");
            this.StepGD2 = stream.DeserializeInt("StepGD2");
            this.StepGD3 = stream.DeserializeInt("StepGD3");
            this.Position = stream.DeserializeVector3("Position");
        }
        
        /// <summary>
        /// Writes all seven values on every call, with no DeepSerialize check, under key names that
        /// Read expects to match exactly.
        /// </summary>
        public override void Write (ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("StepCount1", this.StepCount1);
            stream.SerializeInt("StepCount2", this.StepCount2);
            stream.SerializeInt("StepCount3", this.StepCount3);
            stream.SerializeInt("StepGD1", this.StepGD1);
            stream.SerializeInt("StepGD2", this.StepGD2);
            stream.SerializeInt("StepGD3", this.StepGD3);
            stream.SerializeVector3("Position", this.Position);
        }
        
        /// <summary>
        /// Registers each signal under its name with a ParameterType that matches what its Execute
        /// method publishes: void for the two commands with no argument, and int for BuyStepCmd's
        /// Argument.
        /// </summary>
        protected override void FillCommands (List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("StepToGameHud", StepToGameHud)
            {
                ParameterType = typeof(void)
            });
            list.Add(new ViewModelCommandInfo("BuyStepCmd", BuyStepCmd)
            {
                ParameterType = typeof(int)
            });
            list.Add(new ViewModelCommandInfo("BuyStepSuccessCallBackCmd", BuyStepSuccessCallBackCmd)
            {
                ParameterType = typeof(void)
            });
        }
        
        /// <summary>
        /// Registers all seven properties with all four flags cleared, in the same order as Bind
        /// creates them.
        /// </summary>
        protected override void FillProperties (List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_StepCount1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StepCount2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StepCount3Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StepGD1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StepGD2Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StepGD3Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PositionProperty, false, false, false, false));
        }
    }
}
