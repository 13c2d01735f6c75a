/*
 * Holds a single integer Xp, defaulting to 0, with no bounds check on what is stored.
 */
namespace RenleDor.AEX
{
	/// <summary>
	/// Base of AddExperience.
	/// </summary>
	public class AddExperienceBase
	{
		private int _Xp;

		public AddExperienceBase ()
		{
		}

		#region Callback

		public int Xp {
			get { return _Xp; }
			set { _Xp = value; }
		}

		#endregion
	}
}
