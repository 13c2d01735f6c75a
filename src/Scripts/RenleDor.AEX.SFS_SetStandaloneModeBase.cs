/*
 * Holds one bool named value, defaulting to false. Inside its setter, value refers to the incoming
 * argument, not to the property.
 */
namespace RenleDor.AEX
{
	/// <summary>
	/// Base of SFS_SetStandaloneMode.
	/// </summary>
	public class SFS_SetStandaloneModeBase
	{
		private bool _value;

		public SFS_SetStandaloneModeBase ()
		{
		}

		#region Callback

		public bool value {
			get { return _value; }
			set { _value = value; }
		}

		#endregion
	}
}
