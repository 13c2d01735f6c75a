/*
 * Declares three states of a task item, valued zero to two in order.
 */
namespace RenleDor.AEX
{
	public enum TaskItemStatus
	{
		TIS_InProgress,
		TIS_Completed,
		TIS_Collected
	}
}
