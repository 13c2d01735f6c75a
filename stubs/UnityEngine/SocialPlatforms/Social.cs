// Stands in for UnityEngine.Social (Game Center on iOS, Google Play Games on Android): signs this device's player in and keeps the achievements and scores reported in the run.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string id { get; }
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; }
        double percentCompleted { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public string id { get; private set; }
            public bool authenticated { get { return id != null; } }

            internal void SignOut() { id = null; }

            // The device's player, one id for the device.
            public void Authenticate(Action<bool> callback)
            {
                NextFrame.Post(() =>
                {
                    id = "local:" + SystemInfo.deviceUniqueIdentifier;
                    callback(true);
                });
            }
        }

        sealed class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
        }

        static readonly LocalUser user = new LocalUser();
        static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        // Stand-in only, for tests: each leaderboard's best score reported in this run.
        public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        public static ILocalUser localUser { get { return user; } }

        internal static void Reset()
        {
            user.SignOut();
            progress.Clear();
            Scores.Clear();
        }

        // Progress only rises, up to 100; nothing is kept for a player not signed in.
        public static void ReportProgress(string achievementID, double percent, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok)
            {
                double old;
                progress.TryGetValue(achievementID, out old);
                progress[achievementID] = Math.Min(100.0, Math.Max(old, percent));
            }
            NextFrame.Post(() => callback(ok));
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok)
            {
                long best;
                Scores[board] = Scores.TryGetValue(board, out best) ? Math.Max(best, score) : score;
            }
            NextFrame.Post(() => callback(ok));
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            IAchievement[] loaded = user.authenticated
                ? progress.Select(p => (IAchievement)new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray()
                : new IAchievement[0];
            NextFrame.Post(() => callback(loaded));
        }
    }
}
