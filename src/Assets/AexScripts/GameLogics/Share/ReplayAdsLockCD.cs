/*
 * Tracks a per-stage cooldown timer whose state lives in the persisted data of
 * MiscUserDataManager: a start time, a NatureTimePassed flag and a UsedTicket flag, with cooldown
 * seconds read per world from the "ad_cd" entry of the world table. StartCD records the start,
 * GetCDRemainTime measures the remaining time and, once it runs out, sets NatureTimePassed and
 * clears the start. ExistLimit checks clear status, zero cooldown, ticket use and that flag before
 * asking GetCDRemainTime. StagePassed and StopCD reset the state and save it.
 */
using PogoTools;
using Newtonsoft.Json.Linq;
using System;

public class ReplayAdsLockCD : Singleton<ReplayAdsLockCD>
{
    /// <summary>
    /// Assigned in InitializeSingleton, so every other member depends on that having run first.
    /// </summary>
    public MiscUserDataManager manager;

    /// <summary>
    /// Null until GetCDRemainTime computes it, and reset by StopCD; it can go negative.
    /// </summary>
    public TimeSpan? CDRemainTime;

    public static ReplayAdsLockCD My
    {
        get
        {
            return Instance;
        }
    }

    protected override void InitializeSingleton()
    {
        base.InitializeSingleton();

        manager = MiscUserDataManager.Instance;
    }

    public bool ExistLimit(string stage_id)
    {
        // The second "_"-separated segment is the level number, so "w_31" gives 31. The minus one
        // and plus one cancel out. An id with no underscore or a non-numeric segment throws.
        var level = Convert.ToInt32(stage_id.Split('_')[1]) - 1;
        return ExistLimit(level+1);
    }

    /// <summary>
    /// 目前這關是否有CD限制
    /// </summary>
    public bool ExistLimit(int levelNum)
    {
        var level = levelNum - 1;
        // Thirty levels per world: levelNum 30 gives index 29 and world 1, while 31 gives index 30
        // and world 2.
        var worldNum = level / 30 + 1;

        if (manager.ds.StageInfoList[level].StageStatus == StageStatus.Clear)
            return false;

        var CD_time = manager.ds.GeneralInfo.WorldTable[worldNum.ToString()]["ad_cd"].Value<int>();

        // AD_CD 為 0 秒，沒有 CD 限制
        if (CD_time == 0)
            return false;

        // 有使用門票
        if (manager.data.UsedTicket)
            return false;

        // 已經通過 CD 關卡
        if (manager.data.NatureTimePassed)
            return false;

        // 檢查 CD 時間是否經過
        return !GetCDRemainTime(levelNum);
    }

    /// <summary>
    /// 修改 CDRemainTime ，並檢查是否可以過關
    /// </summary>
    /// <returns>通過關卡可以過關回傳 true</returns>
    public bool GetCDRemainTime(string stage_id)
    {
        var level = Convert.ToInt32(stage_id.Split('_')[1]) - 1;
        return GetCDRemainTime(level+1);
    }

    /// <summary>
    /// Returns true once the cooldown has elapsed, and false if it is still running or was never
    /// started. The flag changes it makes are not saved here.
    /// </summary>
    public bool GetCDRemainTime(int levelNum)
    {
        if (manager.data.NatureTimePassed == false)
        {
            // 有開始 CD 計時
            if (manager.data.ReplayAdsLockNatureTimePassedStart.HasValue)
            {
                var level = levelNum - 1;
                var worldNum = level / 30 + 1;

                // 這關有 CD 的秒數
                var CD_time = manager.ds.GeneralInfo.WorldTable[worldNum.ToString()]["ad_cd"].Value<int>();
                // 預計計時結束的時間
                DateTime endtime = manager.data.ReplayAdsLockNatureTimePassedStart.Value + TimeSpan.FromSeconds(CD_time);
                // 現在的時間
                DateTime currentTime = manager.ds.timeService.GetCurrentTime();
                // 現在到預計結束的時間差
                CDRemainTime = endtime - currentTime;
                // For example, a start of 10:00:00 with ad_cd 60 ends at 10:01:00, so at 10:01:01
                // the remainder is -1s and the cooldown counts as passed. A remainder of exactly
                // zero still returns false.
                if (CDRemainTime < TimeSpan.Zero)
                {
                    manager.data.NatureTimePassed = true;
                    manager.data.ReplayAdsLockNatureTimePassedStart = null;
                    return true;
                }
            }
        }
        else
        {
            return true;
        }
        return false;
    }

    public TimeSpan GetCDTime(int levelNum)
    {
        var level = levelNum - 1;
        var worldNum = level / 30 + 1;
        var CD_time = manager.ds.GeneralInfo.WorldTable[worldNum.ToString()]["ad_cd"].Value<int>();
        return TimeSpan.FromSeconds(CD_time);
    }

    /// <summary>
    /// 目前有在倒數的 CD
    /// </summary>
    public bool IsCounting()
    {
        // Counting means a start time exists and the cooldown has not yet been marked as passed.
        if (manager.data.NatureTimePassed == false)
            if (manager.data.ReplayAdsLockNatureTimePassedStart.HasValue)
                return true;

        return false;
    }

    public void StagePassed()
    {
        // CDRemainTime keeps its last value here.
        manager.data.NatureTimePassed = false;
        manager.data.UsedTicket = false;
        manager.data.ReplayAdsLockNatureTimePassedStart = null;

        manager.Save();
    }

    public void TicketUsed(string stage_id)
    {
        var level = Convert.ToInt32(stage_id.Split('_')[1]) - 1;
        TicketUsed(level+1);
    }

    /// <summary>
    /// 在該關卡使用門票，如果關卡已經過關則此行為無效果。
    /// </summary>
    public void TicketUsed(int levelNum)
    {
        var level = levelNum - 1;
        // A ticket on a cleared stage is ignored and nothing is saved.
        if (manager.ds.StageInfoList[level].StageStatus != StageStatus.Clear)
        {
            manager.data.UsedTicket = true;

            manager.Save();
        }
    }

    public void StartCD()
    {
        // Overwrites any existing start, which restarts the countdown.
        manager.data.ReplayAdsLockNatureTimePassedStart = manager.ds.timeService.GetCurrentTime();
        manager.Save();
    }

    public void StopCD()
    {
        manager.data.ReplayAdsLockNatureTimePassedStart = null;
        CDRemainTime = null;

        manager.Save();
    }
}
