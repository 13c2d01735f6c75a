/*
 * Holds a delegate for a PlayFab.ClientModels.GetPlayerCombinedInfoResult and a delegate for a
 * PlayFab.PlayFabError. It also holds an integer range, FromStageId to ToStageId. The declared
 * type is PF_GetUserCombinedInfo_StageDataBase, which is the name to search for.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_GetUserCombinedInfo_StageData.
	/// </summary>
	public class PF_GetUserCombinedInfo_StageDataBase
	{
		//引数付きのCallback

		private Action<PlayFab.ClientModels.GetPlayerCombinedInfoResult> _ResultCallback;
		private Action<PlayFab.PlayFabError> _ErrorCallback;
		/// <summary>
		/// Both bounds default to 0, and nothing enforces FromStageId &lt;= ToStageId, so a
		/// reversed range such as 5 to 2 is stored as given.
		/// </summary>
		private int _FromStageId;
		private int _ToStageId;

		public PF_GetUserCombinedInfo_StageDataBase ()
		{
		}

		#region Callback

		public Action<PlayFab.ClientModels.GetPlayerCombinedInfoResult> ResultCallback {
			get { return _ResultCallback; }
			set { _ResultCallback = value; }
		}

		/// <summary>
		/// The failure callback.
		/// </summary>
		public Action<PlayFab.PlayFabError> ErrorCallback {
			get { return _ErrorCallback; }
			set { _ErrorCallback = value; }
		}

		public int FromStageId {
			get { return _FromStageId; }
			set { _FromStageId = value; }
		}

		public int ToStageId {
			get { return _ToStageId; }
			set { _ToStageId = value; }
		}

		#endregion
	}
}
