/*
 * Builds the bubble list from the general-info table, pairs each enabled entry with its persisted
 * counters, and opens at most one bubble per TryOpenAllBubble call. Init must run first: it loads
 * the saved counters, builds items and orderIDs sorted by descending priority, and resets the
 * per-launch shown list. TryOpenAllBubble walks orderIDs and skips items by frequency cap, stage,
 * ignore flag or an earlier showing this launch. It then lets TryOpenBubble point CurrentItem at
 * the item and run the matching SnailBubbleCondition test. A success is counted, saved through
 * UserCommonInfo with a D_Save publish, and announced; CloseBubble announces the close and moves
 * CurrentItem to LastItem.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PogoTools;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// items and dynamicItems share the same SnailBubbleDynamicItem objects, so counter changes
    /// made through an item are exactly what Save writes.
    /// </summary>
    public class SnailBubbleManager : Singleton<SnailBubbleManager>
    {
        public event Action<SnailBubbleItem> OnOpenSnailBubble;//打开冒泡条

        public event Action OnCloseSnailBubble;//关闭冒泡条

        public JObject jo;
        /// <summary>
        /// TryOpenBubble sets this before each test. After a pass where every test fails, it can
        /// still point at the last tested item rather than null.
        /// </summary>
        public SnailBubbleItem CurrentItem;
        public SnailBubbleItem LastItem;
        public Dictionary<string, SnailBubbleItem> items;
        public Dictionary<string, SnailBubbleDynamicItem> dynamicItems;
        public List<string> orderIDs;
        /// <summary>
        /// Holds the ids opened since Init. TryOpenBubble refuses them, so each bubble shows at
        /// most once per launch.
        /// </summary>
        public List<string> AlreadyShowedIdThisLaunch;
        public void Init()
        {
            jo = DataService.instance.GeneralInfo.SnailBubbleTable;
            CurrentItem = null;
            // Must come before the loop, because the loop reads and extends dynamicItems.
            Load();
            items = new Dictionary<string, SnailBubbleItem>();
            orderIDs = new List<string>();
            foreach (JProperty item in jo.Root)
            {
                var id = item.Name;
                var data = (JObject)item.Value;
                // Only entries whose enable value reads "true", in any letter case, join items and
                // orderIDs. Saved counters for other ids remain in dynamicItems and are saved
                // along with the rest.
                if (data["enable"].Value<string>().ToLower() == "true")
                {
                    var i = new SnailBubbleItem(id, data);
                    // New ids start with zero openings and no ignore flag; ids already present
                    // keep their saved values.
                    if (!dynamicItems.ContainsKey(id))
                    {
                        dynamicItems.Add(id, new SnailBubbleDynamicItem()
                        {
                            ignore = false,
                            opend=0
                        });
                    }
                    i.dynamicItem = dynamicItems[id];
                    items.Add(id, i);
                }
            }
            // OrderByDescending is stable, so equal priorities keep the dictionary's enumeration
            // order. For example, priorities 5, 9, 5 give the 9 first, then the two 5s in order.
            orderIDs = items.OrderByDescending(kvp => kvp.Value.priority).Select(kvp => kvp.Key).ToList();
            PRDebug.TagLog("SnailBubbleManager", Color.yellow, JsonConvert.SerializeObject(items));
            PRDebug.TagLog("SnailBubbleManager", Color.yellow, JsonConvert.SerializeObject(orderIDs));
            this.AlreadyShowedIdThisLaunch = new List<string>();
        }

        void Load()
        {
            // Replaces dynamicItems as a whole with the saved JSON.
            dynamicItems = JsonConvert.DeserializeObject<Dictionary<string, SnailBubbleDynamicItem>>(DataService.instance.UserCommonInfo.SnailBubbleData);
        }

        void Save()
        {
            DataService.instance.UserCommonInfo.SnailBubbleData = JsonConvert.SerializeObject(dynamicItems);
            DataService.instance.Publish(new D_Save());
        }

        public void CloseBubbleWithIgnore(bool ignore)
        {
            // A null id makes SetIgnore target CurrentItem, so this must run before CloseBubble
            // sets CurrentItem to null.
            SetIgnore(null, ignore);
            CloseBubble();
        }

        public void CloseBubble()
        {
            // Handlers run while CurrentItem still holds the closing item.
            if (OnCloseSnailBubble!=null)
            {
                OnCloseSnailBubble();
            }
            LastItem = CurrentItem;
            CurrentItem = null;
        }

        public bool TryOpenAllBubble()
        {
            for (int i = 0; i < orderIDs.Count; i++)
            {
                var id = orderIDs[i];
                var item = items[id];
                // A freq of -1 means no cap. Otherwise an item is skipped once its openings reach
                // freq; for example, freq 2 with opend 2 is skipped.
                if (item.freq != -1 && item.dynamicItem.opend >= item.freq)
                {
                    continue;
                }
                // Skipped until the player's current stage id is above item.stage. For example,
                // stage 10 needs pCurrentStageId 11 or more.
                if (item.stage >= DataService.instance.UserCommonInfo.pCurrentStageId)
                {
                    continue;
                }
                if (item.dynamicItem.ignore)
                {
                    continue;
                }
                // The item is recorded, counted and saved before listeners hear of it. Returning
                // true stops the loop, so lower-priority items are not tried this call.
                if (TryOpenBubble(id))
                {
                    AlreadyShowedIdThisLaunch.Add(id);
                    item.dynamicItem.opend += 1;
                    Save();
                    if (OnOpenSnailBubble!=null)
                    {
                        OnOpenSnailBubble(item);
                    }
                    return true;
                }
            }
            return false;
        }

        public void SetIgnore(string id, bool value = true)
        {
            // With a null or empty id, the call targets CurrentItem and does nothing if there is
            // none. A non-empty id must be a key in items, or the indexer throws
            // KeyNotFoundException.
            if (string.IsNullOrEmpty(id))
            {
                if (CurrentItem != null)
                {
                    CurrentItem.dynamicItem.ignore = value;
                    Save();
                }
            }
            else
            {
                var item = items[id];
                item.dynamicItem.ignore = value;
                Save();
            }
        }

        bool TryOpenBubble(string id)
        {
            var result = false;
            // An id already shown this launch returns false without touching CurrentItem.
            if (!AlreadyShowedIdThisLaunch.Exists((string _id) => _id == id))
            {
                // Set before the switch, because the condition methods write their results into
                // CurrentItem.
                CurrentItem = items[id];
                switch (id)
                {
                    case "sb_1":
                        result =  SnailBubbleCondition.c_sb_1(id);
                        break;
                    case "sb_2":
                        result = SnailBubbleCondition.c_sb_2(id);
                        break;
                    case "sb_3":
                        result = SnailBubbleCondition.c_sb_3(id);
                        break;
                    case "sb_4":
                        result = SnailBubbleCondition.c_sb_4(id);
                        break;
                    case "sb_5":
                        result = SnailBubbleCondition.c_sb_5(id);
                        break;
                    case "sb_6":
                        result = SnailBubbleCondition.c_sb_6(id);
                        break;
                    case "sb_7":
                        result = SnailBubbleCondition.c_sb_7(id);
                        break;
                    case "sb_8":
                        result = SnailBubbleCondition.c_sb_8(id);
                        break;
                    case "sb_9":
                        result = SnailBubbleCondition.c_sb_9(id);
                        break;
                    case "sb_10":
                        result = SnailBubbleCondition.c_sb_10(id);
                        break;
                    case "sb_11":
                        result = SnailBubbleCondition.c_sb_11(id);
                        break;
                    case "sb_12":
                        result = SnailBubbleCondition.c_sb_12(id);
                        break;
                    case "sb_14":
                        result = SnailBubbleCondition.c_sb_14(id);
                        break;
                    case "sb_15":
                        result = SnailBubbleCondition.c_sb_15(id);
                        break;
                    case "sb_16":
                        result = SnailBubbleCondition.c_sb_16(id);
                        break;
                    // Ids with no case return false, even when they are enabled in the table.
                    default:
                        break;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// One table row plus runtime fields. BubbleType and PropsList are filled by the
    /// SnailBubbleCondition tests when a bubble opens.
    /// </summary>
    public class SnailBubbleItem
    {
        public string id;
        public string msg;
        public string icon;
        public int type;
        /// <summary>
        /// -1 means uncapped; any other value is compared with dynamicItem.opend.
        /// </summary>
        public int freq;
        public string acid;
        /// <summary>
        /// Read from the table only. TryOpenAllBubble checks dynamicItem.ignore instead.
        /// </summary>
        public int ignore;
        public int priority;
        public int stage;

        public SnailBubbleDynamicItem dynamicItem;

        public BubbleType? BubbleType;
        public List<PropsType> PropsList;

        public SnailBubbleItem()
        { }

        /// <summary>
        /// Init passes a JObject, so overload resolution picks this constructor over the JToken
        /// one. Both read the same keys.
        /// </summary>
        public SnailBubbleItem(string id, JObject jo)
        {
            this.id = id;
            msg = jo["msg"].Value<string>();
            icon = jo["icon"].Value<string>();
            type = jo["type"].Value<int>();
            freq = jo["freq"].Value<int>();
            acid = jo["acid"].Value<string>();
            ignore = jo["ignore"].Value<int>();
            priority = jo["priority"].Value<int>();
            stage = jo["stage"].Value<int>();
        }
        public SnailBubbleItem(string id, JToken jo)
        {
            this.id = id;
            msg = jo["msg"].Value<string>();
            icon = jo["icon"].Value<string>();
            type = jo["type"].Value<int>();
            freq = jo["freq"].Value<int>();
            acid = jo["acid"].Value<string>();
            ignore = jo["ignore"].Value<int>();
            priority = jo["priority"].Value<int>();
            stage = jo["stage"].Value<int>();
        }
    }

    /// <summary>
    /// Per-id state kept across launches, serialized as a dictionary into
    /// UserCommonInfo.SnailBubbleData.
    /// </summary>
    public class SnailBubbleDynamicItem
    {
        public bool ignore;
        /// <summary>
        /// Total openings across launches, raised by one on each successful TryOpenAllBubble.
        /// </summary>
        public int opend;
    }
}
