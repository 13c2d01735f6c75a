/*
 * Declares five states of the task system, valued zero to four in order.
 */
namespace RenleDor.AEX
{
	public enum TaskStatus
	{
		SYSTEM_OFF,
		IN_PROGRESS,
		WAIT_NEXT_BATCH,
		WAIT_DAILY_REFRESH,
		COMPLETED
	}
}
