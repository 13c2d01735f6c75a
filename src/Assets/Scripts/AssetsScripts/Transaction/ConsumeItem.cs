/*
 * Spending purposes: extra steps, watching official or player solutions, three compound times, and
 * opening boxes in two places.
 */
namespace RenleDor.AEX
{
    public enum ConsumeItem
    {
        ExtraSteps,
        WatchOfficialSolution,
        WatchPlayerSolution,
        TicketCompoundTime,
        UnlimitedLivesCompoundTime,
        LighthouseCompoundTime,
        OpenBoxInTreasurePage,
        OpenBoxAfterFinishTask
    }
}
