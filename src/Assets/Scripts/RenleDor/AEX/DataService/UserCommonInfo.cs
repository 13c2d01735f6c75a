/*
 * One serializable record of the signed-in player's account, progress, currencies, items and saved
 * JSON blobs. Other code stores its own state here as strings, for example BlackHoleDataManager in
 * BlackHoleData and TaskService in TaskData. Two computed properties derive the current stage
 * number and the player location without storing anything.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    /// <summary>
    /// 用户通用信息, 取自 PlayFab 的 Player Combined Info (账户信息, 虚拟货币, UserData)
    /// </summary>
    [Serializable]
    public class UserCommonInfo
    {
        // 账户
        public string PlayFabId;
        public string DisplayName;
        public DateTime LastLoginTime;
        public string FacebookId;
        public string FacebookName;
        public string Version;
        public string android_id;
        public string ios_id;

        // 关卡进度
        public string currentStageId;
        public int UnLockStageIndex;
        public int TotalStar;
        public int OneDrawLevelCount;
        /// <summary>
        /// Starts as an empty list rather than null.
        /// </summary>
        public List<long> LevelLoseTimeArray = new List<long>();

        // 虚拟货币
        public int Physical;
        public int Diamond;
        public int Gold;

        // 体力 (CP)
        public string CPCreateStartTime;
        public int CPCreatePeriod;
        public int CPMax;
        public int CPExtraGroupCount;
        public int CPExtraGift;

        // 经验与等级
        public int TotalExp;
        public int LineLevel;

        // 道具 A (ticket)
        public int GA1;
        public int GA2;
        public int GA3;
        public int GAPower;
        public string GACreateStartTime;
        public int GASize;

        // 道具 B (infinite)
        public int GB1;
        public int GB2;
        public int GB3;
        public int GBPower;
        public string GBCreateStartTime;
        public int GBSize;
        public string GBStartUseTime;

        // 道具 C (explorer)
        public int GC1;
        public int GC2;
        public int GC3;
        public int GCPower;
        public string GCCreateStartTime;
        public int GCSize;
        public string GCStartUseTime;
        public int GCPropUseCount;
        public List<int> GCLevelIdArray = new List<int>();

        // 宝箱
        public int GX;
        public int GBox;
        public string GBoxOpenStartTime1;
        public string GBoxOpenStartTime2;
        public string GBoxOpenStartTime3;
        public bool GBoxIsOpening1;
        public bool GBoxIsOpening2;
        public bool GBoxIsOpening3;
        public bool HaveBox1;
        public bool HaveBox2;
        public bool HaveBox3;
        public bool IsOpeningBox;
        public int HaveOpenedBoxCount;
        public long LastOpenBoxStartTime;
        public string LastGetFreeTicketTime;

        // 蜗牛皮肤与技能
        public int SnailSkin;
        public bool OwnAllSanilSkin;
        /// <summary>
        /// A new record already lists id 0 as owned in both the skin list and the skill list.
        /// </summary>
        public List<int> OwnSnailSkinIdArray = new List<int>() { 0 };
        public List<int> OwnSkillIdArray = new List<int>() { 0 };

        // 其他
        public bool CanModifyUserName;
        public string ExpireGiftID;
        public string ExpireEndTime;
        public int OpenBHTipCount;
        public string AchievementDynamicInfo;
        public string TIIData;
        /// <summary>
        /// TaskData and BlackHoleData hold JSON written by TaskService and BlackHoleDataManager. An
        /// empty value means nothing is stored yet, which both readers treat as fresh data.
        /// </summary>
        public string TaskData;
        public string BlackHoleData;
        public string SnailBubbleData;
        public JObject LocationJO;

        /// <summary>
        /// 当前关卡的序号: "level_012" -> 12
        /// </summary>
        public int pCurrentStageId
        {
            get
            {
                if (string.IsNullOrEmpty(currentStageId))
                {
                    return 0;
                }
                int number;
                // Parsing matches StageInfo.LevelNumber: with no underscore the whole text is
                // parsed, and a non-numeric tail gives 0.
                return int.TryParse(currentStageId.Substring(currentStageId.LastIndexOf('_') + 1), out number) ? number : 0;
            }
        }

        /// <summary>
        /// 玩家所在地, 取自 PlayFab 记录的位置 (LocationJO)
        /// </summary>
        public DynamoDBUserLocation Location
        {
            get
            {
                // Each read builds a new object, so changing the returned location does not change
                // LocationJO. Keep the result when it is needed several times.
                if (LocationJO == null)
                {
                    return new DynamoDBUserLocation();
                }
                // The ?? ensures the property never returns null.
                return LocationJO.ToObject<DynamoDBUserLocation>() ?? new DynamoDBUserLocation();
            }
        }
    }
}
