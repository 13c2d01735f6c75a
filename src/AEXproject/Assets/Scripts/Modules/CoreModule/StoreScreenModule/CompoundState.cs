/*
 * Four states, from Disable through NotStart and Progress to Complete.
 */
namespace RenleDor.AEX
{
    public enum CompoundState
    {
        Disable,
        NotStart,
        Progress,
        Complete
    }
}
