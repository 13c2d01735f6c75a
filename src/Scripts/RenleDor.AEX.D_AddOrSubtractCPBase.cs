/*
 * Pairs an integer Count with a success delegate and a failure delegate that each take one string.
 * Count starts at 0 and both delegates start null. Nothing in this type invokes them, so whoever
 * does must check for null.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_AddOrSubtractCP.
	/// </summary>
	public class D_AddOrSubtractCPBase
	{
		//引数付きのCallback

		private int _Count;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public D_AddOrSubtractCPBase ()
		{
		}

		#region Callback

		public int Count {
			get { return _Count; }
			set { _Count = value; }
		}

		public Action<string> SuccessCallback {
			get { return _SuccessCallback; }
			set { _SuccessCallback = value; }
		}

		/// <summary>
		/// The failure callback.
		/// </summary>
		public Action<string> FailureCallback {
			get { return _FailureCallback; }
			set { _FailureCallback = value; }
		}

		#endregion
	}
}
