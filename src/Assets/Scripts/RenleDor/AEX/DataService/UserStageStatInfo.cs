/*
 * One result record from a play of a stage, collected in StageInfo.UserStatInfoList and returned
 * in lists by IDataServiceHelper. All fields are plain values that default to zero, null or the
 * default DateTime.
 */
using System;

namespace RenleDor.AEX
{
    /// <summary>
    /// 玩家在一个关卡的一次成绩 (存于 PlayerPrefs 与 DynamoDB 的 stat_info 列表)
    /// </summary>
    [Serializable]
    public class UserStageStatInfo
    {
        public DateTime CreateTime;
        public int CurrentScore;
        public int CurrentStar;
        public int CurrentStep;
        public int CurrentTime;
        public int CurrentExp;
        public int RemainStep;
        public int RemainTime;
        public int DrawNumber;
        public int SLevel;
        public int LineLevel;
        public string CurrentSkinId;
        public string version;

        public int like;
        public int watch;
        public string replay_s3_key;
        public int replay_s3_broken;
    }
}
