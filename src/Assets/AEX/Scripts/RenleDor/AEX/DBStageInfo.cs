/*
 * A DynamoDB object-persistence model. playfab_id is the hash key and stage_id the range key, so
 * each player and stage pair maps to one item. stat_info and location are stored under attribute
 * names that differ from their property names.
 */
namespace RenleDor.AEX
{
	using System;
	using System.Collections.Generic;
	using Amazon.DynamoDBv2.DataModel;

	/// <summary>
	/// DynamoDB 中一个玩家一个关卡的进度与成绩 (表 StageInfo2)
	/// </summary>
	[DynamoDBTable("StageInfo2")]
	public class DBStageInfo
	{
		[DynamoDBHashKey]
		public string playfab_id { get; set; }

		[DynamoDBRangeKey]
		public string stage_id { get; set; }

		public int stage_status { get; set; }
		public bool is_new { get; set; }
		public int draw_number { get; set; }
		public int max_star { get; set; }
		public int max_s_level { get; set; }
		public int max_step { get; set; }

		[DynamoDBProperty("stat_info")]
		public List<UserStageStatInfo> user_stat_info_list { get; set; }

		[DynamoDBProperty("location")]
		public DynamoDBUserLocation user_location { get; set; }
	}
}
