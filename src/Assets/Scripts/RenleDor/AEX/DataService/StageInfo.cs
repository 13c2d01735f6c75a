/*
 * A serializable record of one stage's progress for the player, holding best results, its list of
 * play records and a location. LevelNumber and StageIdx derive the stage number from StageId.
 */
using System;
using System.Collections.Generic;

namespace RenleDor.AEX
{
    /// <summary>
    /// 一个关卡的玩家进度: 未解锁(0), 未通关(1), 已通关(2)
    /// </summary>
    [Serializable]
    public class StageInfo
    {
        public string StageId;
        public int StageStatus;
        public bool IsNew;
        public bool cloudSaved;
        public int DrawNumber;
        public int MaxStar;
        public int MaxSLevel;
        public int MaxStep;
        public int AvgTime;
        public bool IsAliveAtStart;
        /// <summary>
        /// Both start as new objects, so a freshly built StageInfo never has these null.
        /// </summary>
        public List<UserStageStatInfo> UserStatInfoList = new List<UserStageStatInfo>();
        public DynamoDBUserLocation UserLocation = new DynamoDBUserLocation();

        // "level_012" -> 12
        public int LevelNumber
        {
            get
            {
                if (string.IsNullOrEmpty(StageId))
                {
                    return 0;
                }
                int number;
                // The text after the last underscore is parsed. With no underscore, LastIndexOf
                // gives -1 and the whole id is parsed, so "7" gives 7, while "level_a" and
                // "level_" give 0.
                return int.TryParse(StageId.Substring(StageId.LastIndexOf('_') + 1), out number) ? number : 0;
            }
        }

        public int StageIdx
        {
            // Zero-based: "level_001" gives 0, and an id that parses to 0 gives -1.
            get { return LevelNumber - 1; }
        }
    }
}
