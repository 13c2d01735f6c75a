/*
 * One leaderboard row as plain public fields: the player's identity and flags, score and position,
 * progress and skin, replay key and state, like and watch counts, and creation time.
 */
using System;

namespace RenleDor.AEX
{
    public class LeaderboardEntry
    {
        public bool IsMe;

        public bool IsFriend;

        public string PlayFabId;

        public string DisplayName;

        public int Score;

        public int Position;

        public int LineLevel;

        public int CurrentStar;

        public int SLevel;

        public string CurrentSkinId;

        public int Liked;

        public int Watched;

        public string ReplayS3Key;

        public int ReplayS3Broken;

        public DateTime CreateTime;
    }
}
