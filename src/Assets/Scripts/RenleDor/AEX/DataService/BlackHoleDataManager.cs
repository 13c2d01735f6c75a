/*
 * Keeps per-level open counts in a dictionary and mirrors them into the user's stored JSON.
 * BlackHoleDataManagerInitialize loads the dictionary, GetHaveBlackHold compares a count against
 * the limit, and AddLevelBlackHoleDataTimes raises a count and saves at once. Counts are keyed by
 * the level id's decimal string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PogoTools;
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// How many times each level's black hole has been opened, kept in UserCommonInfo.BlackHoleData (level id -> times).
    /// A level's black hole shows until it has been opened MaxTimesPerLevel times.
    /// </summary>
    public class BlackHoleDataManager : Singleton<BlackHoleDataManager>
    {
        public const int MaxTimesPerLevel = 1;

        /// <summary>
        /// Starts empty, so calls made before BlackHoleDataManagerInitialize see zero counts, and a
        /// save at that point writes only the entries added since.
        /// </summary>
        private Dictionary<string, int> levelTimes = new Dictionary<string, int>();

        public void BlackHoleDataManagerInitialize()
        {
            Load();
            PRDebug.TagLog("BlackHole", Color.cyan, "BlackHoleData: " + JsonConvert.SerializeObject(levelTimes));
        }

        public bool GetHaveBlackHold(int levelId)
        {
            return GetTimes(levelId) < MaxTimesPerLevel;
        }

        public void AddLevelBlackHoleDataTimes(int levelId)
        {
            // For example, level 5 seen once has key "5" go from 1 to 2, and an unseen level goes
            // from 0 to 1.
            levelTimes[levelId.ToString()] = GetTimes(levelId) + 1;
            Save();
        }

        private int GetTimes(int levelId)
        {
            int times;
            return levelTimes.TryGetValue(levelId.ToString(), out times) ? times : 0;
        }

        private void Load()
        {
            string json = DataService.instance.UserCommonInfo.BlackHoleData;
            // Empty or null stored text and the JSON literal null all end as an empty dictionary.
            // Malformed JSON is not caught here, so the deserializer's exception reaches the
            // caller.
            levelTimes = string.IsNullOrEmpty(json)
                ? null
                : JsonConvert.DeserializeObject<Dictionary<string, int>>(json);
            if (levelTimes == null)
            {
                levelTimes = new Dictionary<string, int>();
            }
        }

        private void Save()
        {
            // Replaces the stored string with the whole dictionary, then publishes D_Save.
            DataService.instance.UserCommonInfo.BlackHoleData = JsonConvert.SerializeObject(levelTimes);
            DataService.instance.Publish(new D_Save());
        }
    }
}
