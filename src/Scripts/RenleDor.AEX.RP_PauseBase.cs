/*
 * Holds a single Properties string, null until set. Its content is never parsed here.
 */
namespace RenleDor.AEX
{
	/// <summary>
	/// Base of RP_Pause.
	/// </summary>
	public class RP_PauseBase
	{
		private string _Properties;

		public RP_PauseBase ()
		{
		}

		#region Callback

		public string Properties {
			get { return _Properties; }
			set { _Properties = value; }
		}

		#endregion
	}
}
