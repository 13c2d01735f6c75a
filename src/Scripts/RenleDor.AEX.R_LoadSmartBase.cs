/*
 * Holds an integer StageId, a PlayFabId string, an IsSelf flag, and success and failure delegates
 * that each take one string. The strings and delegates start null and IsSelf starts false.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of R_LoadSmart.
	/// </summary>
	public class R_LoadSmartBase
	{
		//引数付きのCallback

		private int _StageId;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;
		private string _PlayFabId;
		private bool _IsSelf;

		public R_LoadSmartBase ()
		{
		}

		#region Callback

		/// <summary>
		/// StageId is an int here, while several neighbouring types hold StageId as a string.
		/// Values passed between them must be converted.
		/// </summary>
		public int StageId {
			get { return _StageId; }
			set { _StageId = value; }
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

		public string PlayFabId {
			get { return _PlayFabId; }
			set { _PlayFabId = value; }
		}

		public bool IsSelf {
			get { return _IsSelf; }
			set { _IsSelf = value; }
		}

		#endregion
	}
}
