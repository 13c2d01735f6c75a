/*
 * Plain achievement definition: ID, texts, enabled flag and sort number, plus per-level target
 * values and award lists.
 */
using System.Collections.Generic;

namespace RenleDor.AEX
{
    public class AchievementStaticItem
    {
        public string AchievementID;

        public string Title;

        public string Discription;

        public bool Enabled;

        public int SortNumber;

        public List<int> TargetValuesAtLevel;

        public List<AchievementLevelAward> AwardsAtLevel;
    }
}
