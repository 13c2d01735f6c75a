namespace RenleDor.AEX
{
	using System;
	using Newtonsoft.Json;

	/// <summary>
	/// 玩家所在地 (DynamoDB StageInfo 表的 location 属性)
	/// </summary>
	[Serializable]
	public class DynamoDBUserLocation
	{
		public string ContinentCode;
		public string CountryCode;
		public string City;
		public double Latitude;
		public double Longitude;

		public override string ToString()
		{
			return JsonConvert.SerializeObject(this);
		}
	}
}
