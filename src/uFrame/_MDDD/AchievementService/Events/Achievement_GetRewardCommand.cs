/*
 * Carries an achievement ID and an upload flag; a null ID makes the controller republish with the
 * view model's ID and DoUpload true.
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
    public class Achievement_GetRewardCommand : ViewModelCommand
    {
    
        private string _AchievementID;
		private bool _DoUpload;

		public string AchievementID
		{
			get { return _AchievementID; }
			set { _AchievementID = value; }
		}
		public bool DoUpload
		{
			get { return _DoUpload; }
			set { _DoUpload = value; }
		}
    }
}
