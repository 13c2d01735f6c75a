/*
 * Service base that subscribes ShowPopupScreenHandler to ShowPopupScreen events in Setup. The
 * handler does nothing here, so a subclass overrides it, and an overriding Setup must call
 * base.Setup or no events arrive.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UniRx;
using System;
using uFrame.Kernel.Serialization;




namespace RenleDor.AEX
{
    public class TutorialPopupServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
    {
		public TutorialPopupServiceBase()
		{
			
		}
		
        public override void Setup()
        {
            base.Setup();
            
			// Handling ShowPopupScreen
            this.OnEvent<ShowPopupScreen>().Subscribe(ShowPopupScreenHandler);
				
		}

        public virtual void ShowPopupScreenHandler(ShowPopupScreen data)
        {
        }


    }
}
