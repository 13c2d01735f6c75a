/*
 * Keeps every achievement's definitions and progress in AchievementData, plus a derived list of
 * groups that joins each definition with its progress and a conversion remainder. The uFrame
 * command handlers load either half from JSON, change values, claim rewards or clear progress, and
 * each load ends in RebuildItemGroups so that lookups see the current lists. Any change of
 * progress sets NeedUpload; an upload command only publishes D_Save, and a dynamic load clears the
 * flag. Setting a value can raise a level, which publishes a completion command whose handler
 * turns the new-item marker on and sends the level count on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using RenleDor.AEX;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
namespace RenleDor.AEX
{
    public class AchievementService : AchievementServiceBase
    {
        private const float CentimetersPerMeter = 100f;

        /// <summary>
        /// Assigned in Setup; a later Setup replaces it.
        /// </summary>
        public static AchievementService Instance;

        public AchievementData AchievementData = new AchievementData();

        /// <summary>
        /// Looked up again at the end of every rebuild; null while no definition has that ID.
        /// </summary>
        public AchievementItemGroup aig_a004;

        public AchievementItemGroup aig_a007;

        /// <summary>
        /// One group per static item, in StaticItems order; replaced as a whole on rebuild, so a
        /// group held from before a load can go stale.
        /// </summary>
        private List<AchievementItemGroup> _itemGroups = new List<AchievementItemGroup>();

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        /// <summary>
        /// 把浮点的累计值(厘米)折算成整数(米)，余数留在 ComputeItem 里等下次累加
        /// </summary>
        public static int HandleOtherData_CM2M(AchievementItemGroup aig, float value)
        {
            // Without a group or remainder the value is dropped and nothing is stored.
            if (aig == null || aig.ComputeItem == null)
            {
                return 0;
            }
            // Example: remainder 30 plus 250 gives 280, which is 2 meters with 80 left over for
            // the next call.
            float total = aig.ComputeItem.OtherData + value;
            int meters = Mathf.FloorToInt(total / CentimetersPerMeter);
            // A negative total floors below zero, e.g. -50 gives -1; the result is held at 0 and
            // the whole -50 stays as remainder, lowering later sums.
            if (meters < 0)
            {
                meters = 0;
            }
            aig.ComputeItem.OtherData = total - meters * CentimetersPerMeter;
            return meters;
        }

        public void PreSetAchievementData()
        {
            // Only rebuilds; the data lists are used as they are.
            RebuildItemGroups();
        }

        public int GetWaitingForCollectCount()
        {
            // Counts groups whose reached level differs from the claimed one; since GetReward
            // stops AwardLevel at CurrentLevel, this is the number with rewards left to claim.
            return _itemGroups.Count(g => g.DynamicItem.CurrentLevel != g.DynamicItem.AwardLevel);
        }

        public AchievementItemGroup GetAchievementItemGroupByID(string achievementId)
        {
            // The first match wins if IDs repeat; null when none matches.
            return _itemGroups.FirstOrDefault(g => g.StaticItem.AchievementID == achievementId);
        }

        public AchievementItemGroup GetAchievementItemGroupBySortNumber(int sortNumber)
        {
            return _itemGroups.FirstOrDefault(g => g.StaticItem.SortNumber == sortNumber);
        }

        public override void Achievement_CreateDefaultDataHandler(Achievement_CreateDefaultDataCommand data)
        {
            base.Achievement_CreateDefaultDataHandler(data);
            // Rebuilt after the base handler so the groups follow whatever data it leaves.
            RebuildItemGroups();
        }

        public override void Achievement_StaticInfoLoadFromJsonHandler(Achievement_StaticInfoLoadFromJsonCommand data)
        {
            base.Achievement_StaticInfoLoadFromJsonHandler(data);
            // Empty JSON keeps the old definitions; a JSON null becomes an empty list, which
            // empties the groups.
            if (string.IsNullOrEmpty(data.Json))
            {
                return;
            }
            AchievementData.StaticItems = JsonConvert.DeserializeObject<List<AchievementStaticItem>>(data.Json) ?? new List<AchievementStaticItem>();
            RebuildItemGroups();
        }

        public override void Achievement_DynamicInfoLoadfromJsonHandler(Achievement_DynamicInfoLoadfromJsonCommand data)
        {
            base.Achievement_DynamicInfoLoadfromJsonHandler(data);
            List<AchievementDynamicItem> items = null;
            if (!string.IsNullOrEmpty(data.Json))
            {
                items = JsonConvert.DeserializeObject<List<AchievementDynamicItem>>(data.Json);
            }
            // Empty or null JSON drops all progress. The flag is cleared before the rebuild so
            // that progress entries the rebuild adds for definitions without one still mark an
            // upload.
            AchievementData.DynamicItems = items ?? new List<AchievementDynamicItem>();
            AchievementData.NeedUpload = false;
            RebuildItemGroups();
        }

        public override void Achievement_UploadHandler(Achievement_UploadCommand data)
        {
            base.Achievement_UploadHandler(data);
            // The flag is only set here; nothing in this handler clears it.
            AchievementData.NeedUpload = true;
            Publish(new D_Save());
        }

        public override void Achievement_SetValueHandler(Achievement_SetValueCommand data)
        {
            base.Achievement_SetValueHandler(data);
            // Unknown IDs are ignored.
            var aig = GetAchievementItemGroupByID(data.AchievementID);
            if (aig == null)
            {
                return;
            }
            var dynamicItem = aig.DynamicItem;
            int value;
            // IsIncrease outranks IsGetMax, which outranks a plain set. Example with current 7 and
            // Value 5: increase gives 12, max gives 7, set gives 5.
            if (data.IsIncrease)
            {
                value = dynamicItem.CurrentValue + data.Value;
            }
            else if (data.IsGetMax)
            {
                value = Math.Max(dynamicItem.CurrentValue, data.Value);
            }
            else
            {
                value = data.Value;
            }
            // No change means no flag, no level check and no upload, even when DoUpload is set.
            if (value == dynamicItem.CurrentValue)
            {
                return;
            }
            dynamicItem.CurrentValue = value;
            AchievementData.NeedUpload = true;

            int level = 0;
            var targets = aig.StaticItem.TargetValuesAtLevel;
            if (targets != null)
            {
                // The level is how many thresholds the value reaches, in any order: targets 10,
                // 50, 100 and value 60 give 2. No targets means level 0.
                level = targets.Count(t => value >= t);
            }
            // Levels only rise here: lowering the value keeps the old level, and a jump over
            // several levels publishes one completion.
            if (level > dynamicItem.CurrentLevel)
            {
                dynamicItem.CurrentLevel = level;
                dynamicItem.IsNewCompleted = true;
                Publish(new Achievement_OnNewItemCompletedCommand() { AchievementID = data.AchievementID });
            }
            if (data.DoUpload)
            {
                Publish(new Achievement_UploadCommand());
            }
        }

        public override void Achievement_GetRewardHandler(Achievement_GetRewardCommand data)
        {
            base.Achievement_GetRewardHandler(data);
            var aig = GetAchievementItemGroupByID(data.AchievementID);
            if (aig == null)
            {
                return;
            }
            var dynamicItem = aig.DynamicItem;
            // Nothing to claim once the claimed level has caught up.
            if (dynamicItem.AwardLevel >= dynamicItem.CurrentLevel)
            {
                return;
            }
            // One level per call: with CurrentLevel 3 and AwardLevel 1, the first call leaves 2
            // with the marker on, the second leaves 3 with the marker off.
            dynamicItem.AwardLevel++;
            dynamicItem.IsNewCompleted = dynamicItem.AwardLevel < dynamicItem.CurrentLevel;
            AchievementData.NeedUpload = true;
            if (data.DoUpload)
            {
                Publish(new Achievement_UploadCommand());
            }
        }

        public override void Achievement_OnNewItemCompletedHandler(Achievement_OnNewItemCompletedCommand data)
        {
            base.Achievement_OnNewItemCompletedHandler(data);
            var aig = GetAchievementItemGroupByID(data.AchievementID);
            if (aig == null)
            {
                return;
            }
            // Turns the new-completion marker on and sends the group's current level as the count.
            Publish(new RequestRefreshAchievementHaveNewCommand() { IsHaveNewComplete = true });
            Publish(new GC_UpdateAchievement() { ID = data.AchievementID, Count = aig.DynamicItem.CurrentLevel });
        }

        public override void Achievement_ClearHandler(Achievement_Clear data)
        {
            base.Achievement_ClearHandler(data);
            foreach (var aig in _itemGroups)
            {
                // A null ID clears every group; otherwise only groups with that ID.
                if (data.AchievementID != null && aig.StaticItem.AchievementID != data.AchievementID)
                {
                    continue;
                }
                aig.DynamicItem.CurrentValue = 0;
                aig.DynamicItem.CurrentLevel = 0;
                aig.DynamicItem.AwardLevel = 0;
                aig.DynamicItem.IsNewCompleted = false;
                // The conversion remainder is reset too, so no partial progress survives.
                aig.ComputeItem.OtherData = 0f;
            }
            // Set even when no group matched.
            AchievementData.NeedUpload = true;
            // The marker is recomputed over all groups, so other unclaimed levels keep it on.
            Publish(new RequestRefreshAchievementHaveNewCommand() { IsHaveNewComplete = GetWaitingForCollectCount() > 0 });
        }

        /// <summary>
        /// 给每个静态成就补上缺少的动态数据，有新增时返回 true
        /// </summary>
        private bool EnsureDynamicItems()
        {
            bool added = false;
            foreach (var staticItem in AchievementData.StaticItems)
            {
                // Matched by ID; progress entries with no definition stay in the list untouched
                // and get no group.
                if (!AchievementData.DynamicItems.Any(d => d.AchievementID == staticItem.AchievementID))
                {
                    AchievementData.DynamicItems.Add(new AchievementDynamicItem() { AchievementID = staticItem.AchievementID });
                    added = true;
                }
            }
            return added;
        }

        private void RebuildItemGroups()
        {
            // New progress entries are unsaved data, so they mark an upload.
            if (EnsureDynamicItems())
            {
                AchievementData.NeedUpload = true;
            }
            // Old groups are kept only to carry each ID's conversion remainder over; progress
            // items are taken fresh from the current list.
            var oldGroups = _itemGroups;
            _itemGroups = new List<AchievementItemGroup>();
            foreach (var staticItem in AchievementData.StaticItems)
            {
                var old = oldGroups.FirstOrDefault(g => g.StaticItem.AchievementID == staticItem.AchievementID);
                // First cannot miss here because EnsureDynamicItems added an entry for every
                // static ID; with repeated IDs the first entry is used.
                _itemGroups.Add(new AchievementItemGroup()
                {
                    StaticItem = staticItem,
                    DynamicItem = AchievementData.DynamicItems.First(d => d.AchievementID == staticItem.AchievementID),
                    ComputeItem = old != null ? old.ComputeItem : new AchievementComputeItem() { AchievementID = staticItem.AchievementID }
                });
            }
            // Refreshed last, once _itemGroups holds the new groups.
            aig_a004 = GetAchievementItemGroupByID("a004");
            aig_a007 = GetAchievementItemGroupByID("a007");
        }
    }
}
