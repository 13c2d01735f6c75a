/*
 * Carries a JSON string; a null Json makes the controller republish with the view model's Json.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
namespace RenleDor.AEX
{
    public class Achievement_DynamicInfoLoadfromJsonCommand : ViewModelCommand
    {
    
        private string _Json;

		public string Json
		{
			get { return _Json; }
			set { _Json = value; }
		}
    }
}
