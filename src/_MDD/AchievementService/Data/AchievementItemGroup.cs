/*
 * Joins one achievement's definition, progress and conversion remainder, matched by ID.
 */
using RenleDor.AEX;

namespace RenleDor.AEX
{
    public class AchievementItemGroup
    {
        public AchievementStaticItem StaticItem;

        public AchievementDynamicItem DynamicItem;

        public AchievementComputeItem ComputeItem;
    }
}
