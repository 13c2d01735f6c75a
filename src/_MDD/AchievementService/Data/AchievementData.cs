/*
 * Holds achievement definitions, per-player progress items and a flag that marks progress not yet
 * uploaded.
 */
using System.Collections.Generic;
using RenleDor.AEX;

namespace RenleDor.AEX
{
    public class AchievementData
    {
        public List<AchievementStaticItem> StaticItems = new List<AchievementStaticItem>();

        public List<AchievementDynamicItem> DynamicItems = new List<AchievementDynamicItem>();

        public bool NeedUpload;
    }
}
