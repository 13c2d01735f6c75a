/*
 * Implements IDataServiceHelper with both methods returning new empty lists, so callers receive no
 * records.
 */
using UnityEngine;

using System.Collections.Generic;

namespace RenleDor.AEX{
	public class DataServiceHelper_FromAssetsBundle:IDataServiceHelper{

		public List<UserStageStatInfo> MakeFakeUserStageInfoForTest (){

			return new List<UserStageStatInfo> ();
		}

		public List<StageInfo> MakeStageInfoFromAsset ()
		{
			return new List<StageInfo> ();
		}
			
	}

}
