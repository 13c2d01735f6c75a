/*
 * An empty event type; publishing it makes TaskService wire up and initialize the TaskManager.
 */
namespace RenleDor.AEX
{
    public class TaskServiceInitialize
    {
    }
}
