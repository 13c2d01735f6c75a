/*
 * Holds one delegate taking a string, null until assigned. No other state is kept.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of F_Logout.
	/// </summary>
	public class F_LogoutBase
	{
		//引数付きのCallback

		private Action<string> _LogoutCallback;

		public F_LogoutBase ()
		{
		}

		#region Callback

		public Action<string> LogoutCallback {
			get { return _LogoutCallback; }
			set { _LogoutCallback = value; }
		}

		#endregion
	}
}
