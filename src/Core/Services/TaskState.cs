/*
 * Task-system states, from switched off through waiting to completed.
 */
namespace RenleDor.AEX
{
	public enum TaskState
	{
		TaskSystemOff,
		WaitNextTask,
		CurrentTaskNotComplete,
		TaskComplete
	}
}
