/*
 * Five record progress states with implicit values, Other being 0.
 */
namespace RenleDor.AEX
{
    public enum RecordProgressState
    {
        Other,
        Self,
        Shared,
        Tutorial,
        NotSupport,
    }
}
