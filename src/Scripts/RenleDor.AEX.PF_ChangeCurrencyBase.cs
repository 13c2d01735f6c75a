/*
 * Holds a string-to-int change map and two callbacks. Success receives a Dictionary<string, int>
 * and failure a string. Change stores the dictionary reference it is given, so later edits by
 * either side are seen by both.
 */
using System;
using System.Collections.Generic;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_ChangeCurrency.
	/// </summary>
	public class PF_ChangeCurrencyBase
	{
		private Dictionary<string, int> _Change;
		private Action<Dictionary<string, int>> _SuccessCallback;
		private Action<string> _FailureCallback;

		public PF_ChangeCurrencyBase ()
		{
		}

		#region Callback

		public Dictionary<string, int> Change {
			get { return _Change; }
			set { _Change = value; }
		}

		public Action<Dictionary<string, int>> SuccessCallback {
			get { return _SuccessCallback; }
			set { _SuccessCallback = value; }
		}

		public Action<string> FailureCallback {
			get { return _FailureCallback; }
			set { _FailureCallback = value; }
		}

		#endregion
	}
}
