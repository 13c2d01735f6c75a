using Newtonsoft.Json;

namespace RenleDor.AEX
{
	/// <summary>
	/// Store info, read from the title data json.
	/// </summary>
	public class StoreInfo : StoreInfoBase
	{
		public StoreInfo ()
		{
		}

		public static StoreInfo Create (string json)
		{
			if (string.IsNullOrEmpty (json)) {
				return new StoreInfo ();
			}
			return JsonConvert.DeserializeObject<StoreInfo> (json) ?? new StoreInfo ();
		}
	}
}
