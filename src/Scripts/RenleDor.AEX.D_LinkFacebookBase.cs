/*
 * Holds a success delegate taking one string and a failure delegate taking a string and an int, so
 * a failure handler receives a numeric value alongside its string. Both start null.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_LinkFacebook.
	/// </summary>
	public class D_LinkFacebookBase
	{
		//引数付きのCallback

		private Action<string> _SuccessCallback;
		private Action<string, int> _FailureCallback;

		public D_LinkFacebookBase ()
		{
		}

		#region Callback

		public Action<string> SuccessCallback {
			get { return _SuccessCallback; }
			set { _SuccessCallback = value; }
		}

		/// <summary>
		/// The failure callback.
		/// </summary>
		public Action<string, int> FailureCallback {
			get { return _FailureCallback; }
			set { _FailureCallback = value; }
		}

		#endregion
	}
}
