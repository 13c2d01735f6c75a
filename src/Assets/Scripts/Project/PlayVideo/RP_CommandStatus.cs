/*
 * Status values in declared order; Unknown is 0, so it is the value of any unset field.
 */
namespace RenleDor.AEX
{
    public enum RP_CommandStatus
    {
        Unknown,
        NoReplay,
        DataReady,
        Loaded,
        PlayStart,
        PausedNeedPay,
        PlayEnd,
        Success,
        Failed,
    }
}
