/*
 * Groups PlayFabId and StageId strings, an AutoPlay flag, a RequestMark string and a delegate
 * receiving an RP_CommandStatus. The strings and the delegate start null and AutoPlay starts
 * false. No member is validated or derived from another.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of RP_Play.
	/// </summary>
	public class RP_PlayBase
	{
		//引数付きのCallback

		private string _PlayFabId;
		private string _StageId;
		private bool _AutoPlay;
		private Action<RP_CommandStatus> _Callback;
		private string _RequestMark;

		public RP_PlayBase ()
		{
		}

		#region Callback

		public string PlayFabId {
			get { return _PlayFabId; }
			set { _PlayFabId = value; }
		}

		public string StageId {
			get { return _StageId; }
			set { _StageId = value; }
		}

		public bool AutoPlay {
			get { return _AutoPlay; }
			set { _AutoPlay = value; }
		}

		public Action<RP_CommandStatus> Callback {
			get { return _Callback; }
			set { _Callback = value; }
		}

		public string RequestMark {
			get { return _RequestMark; }
			set { _RequestMark = value; }
		}

		#endregion
	}
}
