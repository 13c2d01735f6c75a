/*
 * Plain holder for one level's list of Award entries.
 */
using System.Collections.Generic;

namespace RenleDor.AEX
{
    public class AchievementLevelAward
    {
        public List<Award> Award;
    }
}
