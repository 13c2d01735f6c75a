/*
 * Carries an ID, an int value and three flags as plain properties with no validation, so unset
 * ones read as null, 0 or false; the controller's republish path sets IsIncrease false and
 * DoUpload true and leaves IsGetMax false.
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
    public class Achievement_SetValueCommand : ViewModelCommand
    {
    
        private string _AchievementID;
		private int _Value;
		private bool _IsIncrease;
		private bool _IsGetMax;
		private bool _DoUpload;

		public string AchievementID
		{
			get { return _AchievementID; }
			set { _AchievementID = value; }
		}
		public int Value
		{
			get { return _Value; }
			set { _Value = value; }
		}
		public bool IsIncrease
		{
			get { return _IsIncrease; }
			set { _IsIncrease = value; }
		}
		public bool IsGetMax
		{
			get { return _IsGetMax; }
			set { _IsGetMax = value; }
		}
		public bool DoUpload
		{
			get { return _DoUpload; }
			set { _DoUpload = value; }
		}
    }
}
