/*
 * Contract for two methods that each return a list, one of stage stat records and one of stage
 * infos.
 */
using System.Collections.Generic;

namespace RenleDor.AEX{
	public interface IDataServiceHelper{

		List<UserStageStatInfo> MakeFakeUserStageInfoForTest ();

		List<StageInfo> MakeStageInfoFromAsset ();
	}
}
