/*
 * Per-achievement float remainder carried between conversions to whole units.
 */
namespace RenleDor.AEX
{
    public class AchievementComputeItem
    {
        public string AchievementID;

        // 尚未折算成整数的累计值
        public float OtherData;
    }
}
