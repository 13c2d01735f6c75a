/*
 * Routes achievement-related messages from the uFrame event stream to handler methods on a
 * MonoBehaviour system service. Setup subscribes one virtual handler per message type, and every
 * handler here is empty, so a message has no effect until a subclass overrides the matching
 * method. A subclass that overrides Setup must call this version, or none of the handlers receive
 * messages.
 */
using System;
using uFrame.IOC;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
namespace RenleDor.AEX
{
    public class AchievementServiceBase : SystemServiceMonoBehavior
    {

        public override void Setup()
        {
            // The parent setup runs before any subscription is made, so the service is initialised
            // by its base class first.
            base.Setup();

            // Subscribe takes the virtual method group, so each message reaches the most-derived
            // override of its handler.
            this.OnEvent<Achievement_CreateDefaultDataCommand>()
                .Subscribe(Achievement_CreateDefaultDataHandler);
        
            this.OnEvent<Achievement_StaticInfoLoadFromJsonCommand>()
                .Subscribe(Achievement_StaticInfoLoadFromJsonHandler);
        
            this.OnEvent<Achievement_DynamicInfoLoadfromJsonCommand>()
                .Subscribe(Achievement_DynamicInfoLoadfromJsonHandler);
        
            this.OnEvent<Achievement_UploadCommand>()
                .Subscribe(Achievement_UploadHandler);
        
            this.OnEvent<Achievement_SetValueCommand>()
                .Subscribe(Achievement_SetValueHandler);

            this.OnEvent<Achievement_GetRewardCommand>()
                .Subscribe(Achievement_GetRewardHandler);
        
            this.OnEvent<Achievement_OnNewItemCompletedCommand>()
                .Subscribe(Achievement_OnNewItemCompletedHandler);
        
            this.OnEvent<Achievement_Clear>()
                .Subscribe(Achievement_ClearHandler);
        
        }
        
        /// <summary>
        /// Empty virtual bodies let a subclass override only the messages it handles, while the
        /// others are received and ignored.
        /// </summary>
        public virtual void Achievement_CreateDefaultDataHandler(Achievement_CreateDefaultDataCommand data)
        {
        }
        
        public virtual void Achievement_StaticInfoLoadFromJsonHandler(Achievement_StaticInfoLoadFromJsonCommand data)
        {
        }
        
        public virtual void Achievement_DynamicInfoLoadfromJsonHandler(Achievement_DynamicInfoLoadfromJsonCommand data)
        {
        }
        
        public virtual void Achievement_UploadHandler(Achievement_UploadCommand data)
        {
        }
        
        public virtual void Achievement_SetValueHandler(Achievement_SetValueCommand data)
        {
        }

        public virtual void Achievement_GetRewardHandler(Achievement_GetRewardCommand data)
        {
        }
        
        public virtual void Achievement_OnNewItemCompletedHandler(Achievement_OnNewItemCompletedCommand data)
        {
        }
        
        public virtual void Achievement_ClearHandler(Achievement_Clear data)
        {
        }
    }
}
