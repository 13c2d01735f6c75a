/*
 * Holds one integer, OperationsCount, in a plain backing field with no checks; it starts at zero.
 */
namespace RenleDor.AEX
{
	/// <summary>
	/// Base of AddLoadingOperationsCount.
	/// </summary>
	public class AddLoadingOperationsCountBase
	{
		private int _OperationsCount;

		public AddLoadingOperationsCountBase ()
		{
		}

		public int OperationsCount {
			get { return _OperationsCount; }
			set { _OperationsCount = value; }
		}
	}
}
