/*
 * Has no named members, so any PayChannel value is a cast integer such as the default 0.
 */
namespace RenleDor.AEX
{
    public enum PayChannel
    {
    }
}
