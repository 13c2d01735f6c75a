/*
 * Pairs a string StageId with success and failure delegates that each take one string. StageId and
 * both delegates start null, and the setters accept null, so a null check belongs wherever they
 * are read.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_ClearStage.
	/// </summary>
	public class D_ClearStageBase
	{
		//引数付きのCallback

		private string _StageId;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public D_ClearStageBase ()
		{
		}

		#region Callback

		public string StageId {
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

		#endregion
	}
}
