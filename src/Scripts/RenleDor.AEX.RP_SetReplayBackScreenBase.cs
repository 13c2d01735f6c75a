/*
 * Holds two System.Type values, BackMenuScreenType and BackMapScreenType. They store types rather
 * than instances, start null, and are not checked against any base type.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of RP_SetReplayBackScreen.
	/// </summary>
	public class RP_SetReplayBackScreenBase
	{
		private Type _BackMenuScreenType;
		private Type _BackMapScreenType;

		public RP_SetReplayBackScreenBase ()
		{
		}

		#region Callback

		public Type BackMenuScreenType {
			get { return _BackMenuScreenType; }
			set { _BackMenuScreenType = value; }
		}

		public Type BackMapScreenType {
			get { return _BackMapScreenType; }
			set { _BackMapScreenType = value; }
		}

		#endregion
	}
}
