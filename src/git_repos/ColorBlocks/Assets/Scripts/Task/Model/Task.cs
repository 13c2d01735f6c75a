/*
 * Plain data holders for task progress and treasure chests. TaskData gathers the daily and total
 * counters, the task lists and the chest lists into one object.
 */
using System;
using System.Collections.Generic;

namespace RenleDor.AEX
{
	[Serializable]
	public class TaskItem
	{
		public string task_id;
		public int targetValue;
		public int completedValue;
		public TaskItemStatus status;


	}

	[Serializable]
	public class UserTaskItem
	{
		public string task_id;
		public int completedCount;
		public int pushedCount;
	}

	public class TreasureChests
	{
		public string id;
		public TreasureChestsType type;
		public string fromTask;
		public string specialId;
		public int openPosition;
	}

	[Serializable]
	public class TaskData
	{
		public TaskStatus status;

		public DateTime batchStartTime;


		public DateTime lastSysInitTime;

		public int todayPushed;

		public int todayCompleted;

		public int totalPushed;

		public int totalCompleted;
		public List<TaskItem> taskItems;

		public Dictionary<string, UserTaskItem> userTaskItems;

		public List<TreasureChests> PreTreasureChestsItems;

		/// <summary>
		/// Its count drives the sb_3, sb_4 and sb_12 bubble conditions; for example, sb_4 needs
		/// exactly three entries.
		/// </summary>
		public List<TreasureChests> treasureChestsItems;

		public List<int> stageTCAlreadyHave;

		public List<string> threeStarRewardDiamondList;
		//Store the task id of the exclusive utilization for different behavior usage ;
		public Dictionary<string, List<string>> taskTempStorage;
	}
}
