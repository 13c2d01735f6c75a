/*
 * Forwards Game Center events to AppleGoogleService.Instance. Init signs in, achievement updates
 * report the id and count, and leaderboard updates report the id and score. Each handler runs its
 * base version first.
 */
namespace RenleDor.AEX {
    /// <summary>
    /// Game Center 的登录, 成就与排行榜: 交给 AppleGoogleService (Unity 的 Social 接口)
    /// </summary>
    public class GameCenterService : GameCenterServiceBase {
        public override void GC_InitGameCenterHandler(GC_InitGameCenter data) {
            base.GC_InitGameCenterHandler(data);
            AppleGoogleService.Instance.SignIn();
        }

        public override void GC_UpdateAchievementHandler(GC_UpdateAchievement data) {
            base.GC_UpdateAchievementHandler(data);
            AppleGoogleService.Instance.ReportAchievement(data.ID, data.Count);
        }

        public override void GC_UpdateLeaderboardHandler(GC_UpdateLeaderboard data) {
            base.GC_UpdateLeaderboardHandler(data);
            AppleGoogleService.Instance.ReportScore(data.ID, data.Score);
        }
    }
}
