/*
 * Holds achievement state and commands: three observable properties, Json, AchievementID and
 * Value, and eight command signals, each paired with an Execute overload chosen by the command's
 * type. Bind creates the signals and properties, so the plain wrappers, the Execute overloads and
 * Read or Write all dereference members that are null until Bind has run. Execute forwards its
 * argument to the matching signal unchanged; the view's Execute methods are the ones that set
 * Sender. Persistence covers only Value, while FillCommands and FillProperties describe the
 * signals and properties to the framework by name and parameter type.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Serialization;
namespace RenleDor.AEX
{
    public class AchievementRootViewModelBase : ViewModel
    {
    
        /// <summary>
        /// Each backing property stays null until Bind assigns it. The setters let a caller or
        /// subclass replace the whole property object rather than just its value.
        /// </summary>
        private P<string> _JsonProperty;

        private P<string> _AchievementIDProperty;

        private P<int> _ValueProperty;

        /// <summary>
        /// One signal per achievement command; like the properties, all eight are null until Bind.
        /// </summary>
        private Signal<Achievement_CreateDefaultDataCommand> _Achievement_CreateDefaultData;

        private Signal<Achievement_StaticInfoLoadFromJsonCommand> _Achievement_StaticInfoLoadFromJson;

        private Signal<Achievement_DynamicInfoLoadfromJsonCommand> _Achievement_DynamicInfoLoadfromJson;

        private Signal<Achievement_GetItemsCommand> _Achievement_GetItems;

        private Signal<Achievement_UploadCommand> _Achievement_Upload;

        private Signal<Achievement_SetValueCommand> _Achievement_SetValue;

        private Signal<Achievement_GetRewardCommand> _Achievement_GetReward;

        private Signal<Achievement_OnNewItemCompletedCommand> _Achievement_OnNewItemCompleted;
    
        /// <summary>
        /// Only passes the aggregator to the base; no properties or signals exist yet at this
        /// point.
        /// </summary>
        public AchievementRootViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// Exposes the property object itself, for code that needs the object rather than just its
        /// current string.
        /// </summary>
        virtual public P<string> JsonProperty
        {
            get
            {
                return _JsonProperty;
            }
            set
            {
                _JsonProperty = value;
            }
        }

        virtual public P<string> AchievementIDProperty
        {
            get
            {
                return _AchievementIDProperty;
            }
            set
            {
                _AchievementIDProperty = value;
            }
        }

        virtual public P<int> ValueProperty
        {
            get
            {
                return _ValueProperty;
            }
            set
            {
                _ValueProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes the Value of JsonProperty, so it throws a null reference before Bind.
        /// The AchievementID and Value wrappers below work the same way.
        /// </summary>
        virtual public string Json
        {
            get
            {
                return this.JsonProperty.Value;
            }
            set
            {
                this.JsonProperty.Value = value;
            }
        }

        virtual public string AchievementID
        {
            get
            {
                return this.AchievementIDProperty.Value;
            }
            set
            {
                this.AchievementIDProperty.Value = value;
            }
        }

        virtual public int Value
        {
            get
            {
                return this.ValueProperty.Value;
            }
            set
            {
                this.ValueProperty.Value = value;
            }
        }

        virtual public Signal<Achievement_CreateDefaultDataCommand> Achievement_CreateDefaultData
        {
            get
            {
                return _Achievement_CreateDefaultData;
            }
            set
            {
                _Achievement_CreateDefaultData = value;
            }
        }

        virtual public Signal<Achievement_StaticInfoLoadFromJsonCommand> Achievement_StaticInfoLoadFromJson
        {
            get
            {
                return _Achievement_StaticInfoLoadFromJson;
            }
            set
            {
                _Achievement_StaticInfoLoadFromJson = value;
            }
        }

        virtual public Signal<Achievement_DynamicInfoLoadfromJsonCommand> Achievement_DynamicInfoLoadfromJson
        {
            get
            {
                return _Achievement_DynamicInfoLoadfromJson;
            }
            set
            {
                _Achievement_DynamicInfoLoadfromJson = value;
            }
        }

        virtual public Signal<Achievement_GetItemsCommand> Achievement_GetItems
        {
            get
            {
                return _Achievement_GetItems;
            }
            set
            {
                _Achievement_GetItems = value;
            }
        }

        virtual public Signal<Achievement_UploadCommand> Achievement_Upload
        {
            get
            {
                return _Achievement_Upload;
            }
            set
            {
                _Achievement_Upload = value;
            }
        }

        /// <summary>
        /// Only a signal: nothing in this class writes Value when it fires, so any change has to
        /// come from whatever handles it.
        /// </summary>
        virtual public Signal<Achievement_SetValueCommand> Achievement_SetValue
        {
            get
            {
                return _Achievement_SetValue;
            }
            set
            {
                _Achievement_SetValue = value;
            }
        }

        virtual public Signal<Achievement_GetRewardCommand> Achievement_GetReward
        {
            get
            {
                return _Achievement_GetReward;
            }
            set
            {
                _Achievement_GetReward = value;
            }
        }

        virtual public Signal<Achievement_OnNewItemCompletedCommand> Achievement_OnNewItemCompleted
        {
            get
            {
                return _Achievement_OnNewItemCompleted;
            }
            set
            {
                _Achievement_OnNewItemCompleted = value;
            }
        }
    

        public override void Bind()
        {
            // Base setup runs first. Then every signal and property is replaced with a new
            // instance, so calling Bind again drops the earlier instances along with anything
            // attached to them.
            base.Bind();
            Achievement_CreateDefaultData = new Signal<Achievement_CreateDefaultDataCommand>(this);
            this.Achievement_StaticInfoLoadFromJson = new Signal<Achievement_StaticInfoLoadFromJsonCommand>(this);
            this.Achievement_DynamicInfoLoadfromJson = new Signal<Achievement_DynamicInfoLoadfromJsonCommand>(this);
            this.Achievement_GetItems = new Signal<Achievement_GetItemsCommand>(this);
            this.Achievement_Upload = new Signal<Achievement_UploadCommand>(this);
            this.Achievement_SetValue = new Signal<Achievement_SetValueCommand>(this);
            this.Achievement_GetReward = new Signal<Achievement_GetRewardCommand>(this);
            this.Achievement_OnNewItemCompleted = new Signal<Achievement_OnNewItemCompletedCommand>(this);
            // Each property is named after its wrapper; Value also matches the key used by Read
            // and Write.
            _JsonProperty = new P<string>(this, "Json");
            _AchievementIDProperty = new P<string>(this, "AchievementID");
            _ValueProperty = new P<int>(this, "Value");
        }
    
        /// <summary>
        /// Overload resolution by argument type picks the signal. For example, an
        /// Achievement_GetItemsCommand reaches Achievement_GetItems. The argument goes out as
        /// given, Sender included.
        /// </summary>
        virtual public void Execute(Achievement_CreateDefaultDataCommand argument)
        {
            Achievement_CreateDefaultData.OnNext(argument);
        }

        virtual public void Execute(Achievement_StaticInfoLoadFromJsonCommand argument)
        {
            Achievement_StaticInfoLoadFromJson.OnNext(argument);
        }

        virtual public void Execute(Achievement_DynamicInfoLoadfromJsonCommand argument)
        {
            Achievement_DynamicInfoLoadfromJson.OnNext(argument);
        }

        virtual public void Execute(Achievement_GetItemsCommand argument)
        {
            Achievement_GetItems.OnNext(argument);
        }

        virtual public void Execute(Achievement_UploadCommand argument)
        {
            Achievement_Upload.OnNext(argument);
        }

        virtual public void Execute(Achievement_SetValueCommand argument)
        {
            Achievement_SetValue.OnNext(argument);
        }

        virtual public void Execute(Achievement_GetRewardCommand argument)
        {
            Achievement_GetReward.OnNext(argument);
        }

        virtual public void Execute(Achievement_OnNewItemCompletedCommand argument)
        {
            // Same forwarding as the other overloads; the eight overloads map one to one onto the
            // eight signals.
            Achievement_OnNewItemCompleted.OnNext(argument);
        }
    
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Only Value round-trips through the stream, under the key "Value". Read leaves Json
            // and AchievementID untouched, and this class does not persist them.
            Value = stream.DeserializeInt("Value");
        }
    
        /// <summary>
        /// Base state is written first and then Value, the same order Read uses.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Writes the same "Value" key that Read expects; changing one key without the other
            // stops saved data from loading back into Value.
            stream.SerializeInt("Value", Value);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Each entry pairs a command name with its signal and its command type. The names
            // repeat the property names, and the list follows the field order.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Achievement_CreateDefaultData", Achievement_CreateDefaultData) { ParameterType = typeof(Achievement_CreateDefaultDataCommand) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Achievement_StaticInfoLoadFromJson", Achievement_StaticInfoLoadFromJson) { ParameterType = typeof(Achievement_StaticInfoLoadFromJsonCommand) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Achievement_DynamicInfoLoadfromJson", Achievement_DynamicInfoLoadfromJson) { ParameterType = typeof(Achievement_DynamicInfoLoadfromJsonCommand) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Achievement_GetItems", Achievement_GetItems) { ParameterType = typeof(Achievement_GetItemsCommand) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Achievement_Upload", Achievement_Upload) { ParameterType = typeof(Achievement_UploadCommand) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Achievement_SetValue", Achievement_SetValue) { ParameterType = typeof(Achievement_SetValueCommand) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Achievement_GetReward", Achievement_GetReward) { ParameterType = typeof(Achievement_GetRewardCommand) });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Achievement_OnNewItemCompleted", Achievement_OnNewItemCompleted) { ParameterType = typeof(Achievement_OnNewItemCompletedCommand) });
        }
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Describes the three properties to the framework in the order Json, AchievementID,
            // Value, with all four flags false for each.
            list.Add(new ViewModelPropertyInfo(_JsonProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_AchievementIDProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Adds nothing to the base; the view and its ViewModelType refer to this concrete type.
    /// </summary>
    public class AchievementRootViewModel : AchievementRootViewModelBase
    {
    
        public AchievementRootViewModel(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
