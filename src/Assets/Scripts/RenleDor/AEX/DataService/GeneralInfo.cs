/*
 * Holds the client's shared configuration. A few tables are raw JSON strings for other services to
 * parse, and most are Json.NET JObject or JArray trees. GSTableCurrent and SPlusTableCurrent pick
 * one revision from their versioned tables through CurrentRevision.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    /// <summary>
    /// 客户端通用信息: PlayFab 的 Title Data 各表, 与游戏资源包内的表 (titlejsonfiles)
    /// </summary>
    [Serializable]
    public class GeneralInfo
    {
        // Title Data 中以 json 字符串保存, 由各自的服务解析
        public string StoreInfo;
        public string AchievementStaticInfo;
        public string GradeStaticInfo;

        /// <summary>
        /// Each table stays a raw JSON token and is null until assigned, so readers must handle a
        /// missing table.
        /// </summary>
        public JObject MiscTable;
        public JArray BuyStepTable;
        public JArray ExperienceTable;
        public JObject FragmentPowerTable;
        public JArray LootDropTable;
        public JObject FragmentCombineTable;
        public JObject ComboTable;
        public JObject GoldMultiplierTable;
        public JObject CollectScopeTable;
        public JArray GoldPriceTable;
        public JArray GiftPriceTable;
        public JObject GiftTable;
        public JObject IAPGoodsTable;
        public JArray DiamondPriceTable;
        public JArray AdsTicketPushTable;
        public JArray ShellPriceTable;
        public JArray FriendPhysicalTable;
        public JObject SkillTable;
        public JObject ShareConfig;
        public JObject TaskCommonDic;
        public JObject CNGoodsTable;
        public JObject TaskElementList;
        public JObject ExchangeTimeDiamondDic;
        public JObject GamePropsDic;
        public JObject GamePropsTicketDic;
        public JObject TCCommon;
        public JArray TCCountProb;
        public JArray TCProp;
        public JObject TCSpecialDic;
        public JArray StageTable;
        public JArray StageSTable;
        public JArray BHRewardTable;
        public JObject ADsPriorityDic;
        public JObject ADsPriorityOverride;
        public JObject GSTable;
        public JObject SPlusTable;
        public JObject WorldTable;

        // 游戏资源包内的表
        public JObject SnailSkinTable;
        public JObject SkinDic;
        public JObject SnailBubbleTable;

        public bool BlockedAds;

        /// <summary>
        /// 当前版本的计分公式 (GSTable 中的一个版本)
        /// </summary>
        public JToken GSTableCurrent
        {
            get { return CurrentRevision(GSTable); }
        }

        /// <summary>
        /// 当前版本的 S+ 条件公式 (SPlusTable 中的一个版本)
        /// </summary>
        public JToken SPlusTableCurrent
        {
            get { return CurrentRevision(SPlusTable); }
        }

        // 版本表以版本名为键 ("rev_1" ... "rev_max"); "current" 指明当前使用的版本, 没有时使用最后一个版本
        private static JToken CurrentRevision(JObject table)
        {
            // A missing table yields null, so both current-revision properties are null until
            // their table is set.
            if (table == null)
            {
                return null;
            }
            JToken current = table["current"];
            // A string naming an existing key picks that revision. With
            // {"rev_1":{...},"rev_2":{...},"current":"rev_1"} the result is rev_1; a name with no
            // matching key falls through to the checks below.
            if (current != null && current.Type == JTokenType.String && table[current.Value<string>()] != null)
            {
                return table[current.Value<string>()];
            }
            // "current" may also hold the revision object itself, which is then returned directly.
            if (current != null && current.Type == JTokenType.Object)
            {
                return current;
            }
            // The fallback takes the last property, in JSON order, whose value is an object, and a
            // string "current" is skipped. With "current":"rev_9" and no rev_9, the example above
            // gives rev_2; a table with no object values gives null.
            JProperty last = table.Properties().LastOrDefault(p => p.Value.Type == JTokenType.Object);
            return last != null ? last.Value : null;
        }
    }
}
