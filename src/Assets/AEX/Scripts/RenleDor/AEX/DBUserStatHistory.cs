/*
 * Maps items of the UserStatHistory table. playfab_id is the hash key and stage_id the range key,
 * so a second record for the same player and stage targets the same item. create_time is a
 * DateTime, and the two combo lists hold ints.
 */
namespace RenleDor.AEX
{
	using System;
	using System.Collections.Generic;
	using Amazon.DynamoDBv2.DataModel;

	/// <summary>
	/// 实验性统计数据: 每次通关的一条记录 (表 UserStatHistory)
	/// </summary>
	[DynamoDBTable("UserStatHistory")]
	public class DBUserStatHistory
	{
		[DynamoDBHashKey]
		public string playfab_id { get; set; }

		[DynamoDBRangeKey]
		public string stage_id { get; set; }

		public string country { get; set; }
		public string version { get; set; }
		public string build { get; set; }
		public string platform { get; set; }
		public DateTime create_time { get; set; }
		public int win { get; set; }
		public int star { get; set; }
		public int used_time { get; set; }
		public int used_step { get; set; }
		public int max_combo { get; set; }
		public List<int> combo_time { get; set; }
		public List<int> combo_interval { get; set; }
	}
}
