/*
 * Player command kinds CUT, TAP2_DELETE and SWIFT_DELETE, valued 0 to 2.
 */
namespace RenleDor.AEX
{
    public enum PlayerCMDType
    {
        CUT,
        TAP2_DELETE,
        SWIFT_DELETE,
    }
}
