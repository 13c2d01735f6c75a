/*
 * Holds one integer, OperationsCount. SceneFlowService adds an event's count to
 * LoadingOperationsDone, then republishes loading progress.
 */
namespace RenleDor.AEX
{
	/// <summary>
	/// Base of RemoveLoadingOperationsCount.
	/// </summary>
	public class RemoveLoadingOperationsCountBase
	{
		private int _OperationsCount;

		public RemoveLoadingOperationsCountBase ()
		{
		}

		public int OperationsCount {
			get { return _OperationsCount; }
			set { _OperationsCount = value; }
		}
	}
}
