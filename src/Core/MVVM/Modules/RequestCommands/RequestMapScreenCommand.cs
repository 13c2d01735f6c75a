/*
 * Request naming a screen by its System.Type through a plain property.
 */
using System;

namespace RenleDor.AEX{
	public class RequestMapScreenCommand
	{
		private System.Type _ScreenType;

		public System.Type ScreenType
		{
			get { return _ScreenType; }
			set { _ScreenType = value;}
		}
	}
}
