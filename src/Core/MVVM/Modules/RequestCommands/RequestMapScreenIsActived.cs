/*
 * Pairs a screen's System.Type with an active flag. Both are plain read-write properties with no
 * checks.
 */
using System;

namespace RenleDor.AEX{
	public class RequestMapScreenIsActived
	{
		private System.Type _ScreenType;

		private bool _IsActive;

		public System.Type ScreenType
		{
			get { return _ScreenType; }
			set { _ScreenType = value;}
		}

		public bool IsActive
		{
			get { return _IsActive; }
			set { _IsActive = value;}
		}
	}
}
