/*
 * Bundles two string identifiers, StageId and PlayFabId, with success and failure delegates that
 * each take one string. All four start null and are stored as assigned with no validation. Callers
 * must set both identifiers and check the delegates before use.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_DownloadRec.
	/// </summary>
	public class D_DownloadRecBase
	{
		//引数付きのCallback

		private string _StageId;
		private string _PlayFabId;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public D_DownloadRecBase ()
		{
		}

		#region Callback

		public string StageId {
			get { return _StageId; }
			set { _StageId = value; }
		}

		public string PlayFabId {
			get { return _PlayFabId; }
			set { _PlayFabId = value; }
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
