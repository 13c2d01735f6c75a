/*
 * Holds a parameterless success delegate and an error delegate taking one string. Both start null,
 * so whatever invokes them needs a null check first.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of F_AppInvite.
	/// </summary>
	public class F_AppInviteBase
	{
		private Action _SuccessCallback;
		private Action<string> _ErrorCallback;


		public F_AppInviteBase ()
		{
		}

		#region Callback

		public Action SuccessCallback {
			get { return _SuccessCallback; }
			set { _SuccessCallback = value; }
		}

		/// <summary>
		/// The error callback.
		/// </summary>
		public Action<string> ErrorCallback {
			get { return _ErrorCallback; }
			set { _ErrorCallback = value; }
		}

		#endregion
	}
}
