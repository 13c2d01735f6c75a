/*
 * Supplies stage data for the IDataServiceHelper interface: two hard-coded user score records for
 * testing, and per-level stage settings read from the game data editor's LevelScene entries.
 */
using UnityEngine;
using System;

using System.Collections.Generic;
using GameDataEditor;

namespace RenleDor.AEX{
	public class DataServiceHelperSample:IDataServiceHelper{

		public List<UserStageStatInfo> MakeFakeUserStageInfoForTest (){

			List<UserStageStatInfo> list = new List<UserStageStatInfo> ();



			list.Add (new UserStageStatInfo(){
				CurrentScore = 1000,
				CreateTime = DateTime.Now
			});

			list.Add (new UserStageStatInfo(){
				CurrentScore = 900,
				CreateTime = DateTime.Now - TimeSpan.FromDays(1)
			});


			return list;
		}

		public List<StageInfo> MakeStageInfoFromAsset ()
		{
			List<StageInfo> list = new List<StageInfo> ();

			Dictionary<string, object> Dic;
			GDEDataManager.GetAllDataBySchema ("LevelScene", out Dic); 


			for (int i = 0; i < MenuService.TotalLeveCount; i++) {

				GDELevelSceneData LevelSceneData;

				// Data keys are zero-padded to three digits, so i = 0 looks up Level_001, while
				// the StageId built below uses the lowercase form level_001.
				GDEDataManager.DataDictionary.TryGetCustom("Level_"+(i+1).ToString ("D3"), out LevelSceneData);

				list.Add (new StageInfo () {
					StageId = "level_" + (i + 1).ToString ("D3"),
					MaxStep = LevelSceneData.Mechanism.MaxStep,
					AvgTime = LevelSceneData.Mechanism.AvgTime,
					IsAliveAtStart=LevelSceneData.Mechanism.LiveOnStart
				});
			}

			return list;
		}
			
	}

}
