/*
 * Three record kinds: free, tutorial but not free, another player's.
 */
namespace RenleDor.AEX
{
    public enum RecordType
    {
        Free,
        TutorialNotFree,
        OtherPlayer
    }
}
