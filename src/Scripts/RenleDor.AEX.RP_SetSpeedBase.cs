/*
 * Holds one integer speed, defaulting to 0 and stored with no range check.
 */
namespace RenleDor.AEX
{
    /// <summary>
    /// Base of RP_SetSpeed.
    /// </summary>
    public class RP_SetSpeedBase
    {
		int _speed;

        public RP_SetSpeedBase()
        {
        }

        #region Callback

		public int speed {
			get { return _speed; } 
			set { _speed = value; }
		}

        #endregion
    }
}
