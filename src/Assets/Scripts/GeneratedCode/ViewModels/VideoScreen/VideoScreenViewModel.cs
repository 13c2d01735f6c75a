/*
 * Builds on the center-screen view model to hold a single observable integer,
 * RemoveLockStageCount, and two command signals: one that refreshes the screen and one that enters
 * a sub-video screen. Bind creates the property and signals, and the accessors, Execute methods
 * and Read need them to exist. Read and Write save the count under its own name, and the Fill
 * methods register both commands and the property with the framework.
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
    public class VideoScreenViewModel : VideoScreenViewModelBase
    {
        public VideoScreenViewModel (IEventAggregator aggregator) : base (aggregator)
        {
        }
    }
    /// <summary>
    /// Calls the base implementation first in Bind, Read, Write and both Fill methods before adding
    /// its own members.
    /// </summary>
    public class VideoScreenViewModelBase : CenterCommonScreenViewModel
    {
        private P<int> _RemoveLockStageCountProperty;
        
        private Signal<UpdateVideoScreenCommand> _UpdateVideoScreen;
        
        private Signal<EnterSubVideoScreenCmdCommand> _EnterSubVideoScreenCmd;
        
        public VideoScreenViewModelBase (IEventAggregator aggregator) : base (aggregator)
        {
        }
        
        public virtual P<int> RemoveLockStageCountProperty
        {
            get
            {
                return _RemoveLockStageCountProperty;
            }
            set
            {
                _RemoveLockStageCountProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through the property object made in Bind, so it is unusable until Bind has run.
        /// </summary>
        public virtual int RemoveLockStageCount
        {
            get
            {
                return RemoveLockStageCountProperty.Value;
            }
            set
            {
                RemoveLockStageCountProperty.Value = value;
            }
        }
        
        public virtual Signal<UpdateVideoScreenCommand> UpdateVideoScreen
        {
            get
            {
                return _UpdateVideoScreen;
            }
            set
            {
                _UpdateVideoScreen = value;
            }
        }
        
        public virtual Signal<EnterSubVideoScreenCmdCommand> EnterSubVideoScreenCmd
        {
            get
            {
                return _EnterSubVideoScreenCmd;
            }
            set
            {
                _EnterSubVideoScreenCmd = value;
            }
        }
        
        public override void Bind ()
        {
            base.Bind();
            // The signals are created before the property. Both must exist before
            // ExecuteUpdateVideoScreen, Execute or Read is called.
            this.UpdateVideoScreen = new Signal<UpdateVideoScreenCommand>(this);
            this.EnterSubVideoScreenCmd = new Signal<EnterSubVideoScreenCmdCommand>(this);
            // Initialize Properties
            this._RemoveLockStageCountProperty = new P<int>(this, "RemoveLockStageCount");
        }
        
        public virtual void ExecuteUpdateVideoScreen ()
        {
            this.UpdateVideoScreen.OnNext(new UpdateVideoScreenCommand());
        }
        
        /// <summary>
        /// Unlike the other Execute methods, this takes a whole command from the caller and
        /// publishes that same instance unchanged, so a null argument is passed on as null.
        /// </summary>
        public virtual void Execute (EnterSubVideoScreenCmdCommand argument)
        {
            this.EnterSubVideoScreenCmd.OnNext(argument);
        }
        
        public override void Read (ISerializerStream stream)
        {
            base.Read(stream);
            // Uses the "RemoveLockStageCount" key that Write stores, and sets it through the value
            // setter after base.Read.
            this.RemoveLockStageCount = stream.DeserializeInt("RemoveLockStageCount");
        }
        
        public override void Write (ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("RemoveLockStageCount", this.RemoveLockStageCount);
        }
        
        protected override void FillCommands (List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("UpdateVideoScreen", UpdateVideoScreen)
            {
                ParameterType = typeof(void)
            });
            // Its ParameterType is the command type itself, matching Execute's argument, while
            // UpdateVideoScreen is registered as void.
            list.Add(new ViewModelCommandInfo("EnterSubVideoScreenCmd", EnterSubVideoScreenCmd)
            {
                ParameterType = typeof(EnterSubVideoScreenCmdCommand)
            });
        }
        
        protected override void FillProperties (List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_RemoveLockStageCountProperty, false, false, false, false));
        }
    }
}
