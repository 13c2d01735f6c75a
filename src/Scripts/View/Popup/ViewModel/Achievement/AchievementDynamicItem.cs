/*
 * Plain per-achievement progress record: value, level, award level and new-completion flag.
 */
namespace RenleDor.AEX
{
    public class AchievementDynamicItem
    {
        public string AchievementID;

        public int CurrentValue;

        public int CurrentLevel;

        public int AwardLevel;

        public bool IsNewCompleted;
    }
}
