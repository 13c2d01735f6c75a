/*
 * Base system service that, on Setup, subscribes one virtual handler to each of five level events:
 * level selection, load current, load next, refresh data and designer data. Each handler is empty
 * here, so the derived service decides what every event does.
 */
using System;
using GameDataEditor;
using sylalia;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.MVVM.Services;
using uFrame.Serialization;


namespace RenleDor.AEX
{
    public  class LevelLoaderServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
    {
        public LevelLoaderServiceBase()
        {
        }
            
        public override  void Setup()
        {
            base.Setup();
            // An override of Setup must call this base to receive any of these events.
            this.OnEvent<SubmitSelectedLevelID>().Subscribe(SubmitSelectedLevelIDHandler);
            this.OnEvent<RequestLoadCurrentLevelCommand>().Subscribe(RequestLoadCurrentLevelCommandHandler);
            this.OnEvent<RequestLoadNextLevelCommand>().Subscribe(RequestLoadNextLevelCommandHandler);
            this.OnEvent<RequestRefreshLevelDataCommand>().Subscribe(RequestRefreshLevelDataCommandHandler);
            this.OnEvent<RequestDesignerLevelDataCommand>().Subscribe(RequestDesignerLevelDataCommandHandler);
        }

        /// <summary>
        /// Empty defaults, so an event with no override is received and ignored.
        /// </summary>
        public virtual void SubmitSelectedLevelIDHandler(SubmitSelectedLevelID data)
        {
            
        }

        public virtual void RequestLoadCurrentLevelCommandHandler(RequestLoadCurrentLevelCommand data)
        {
            
        }

        public virtual void RequestLoadNextLevelCommandHandler(RequestLoadNextLevelCommand data)
        {
            
        }

        public virtual void RequestRefreshLevelDataCommandHandler(RequestRefreshLevelDataCommand data)
        {
            
        }

        public virtual void RequestDesignerLevelDataCommandHandler(RequestDesignerLevelDataCommand data)
        {
            
        }
    }
    
}
