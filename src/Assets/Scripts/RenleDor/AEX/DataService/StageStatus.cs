/// <summary>
/// The values of RenleDor.AEX.StageInfo.StageStatus: 0 not unlocked yet (a stage no one has reached), 1 unlocked, 2 cleared.
/// Global namespace: callers outside RenleDor.AEX (ReplayAdsLockCD) name it too.
/// </summary>
public static class StageStatus
{
    public const int NORMAL = 0;
    public const int Locked = 0;
    public const int Clear = 2;
}
