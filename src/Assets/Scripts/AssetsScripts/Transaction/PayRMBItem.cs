/*
 * Has no named members, so any PayRMBItem value is a cast integer such as the default 0.
 */
namespace RenleDor.AEX
{
    public enum PayRMBItem
    {
    }
}
