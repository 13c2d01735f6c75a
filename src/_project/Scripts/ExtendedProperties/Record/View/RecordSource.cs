/*
 * Three record sources with implicit values 0 to 2, in order.
 */
namespace RenleDor.AEX
{
    public enum RecordSource
    {
        IsMe,
        Friend,
        Global,
    }
}
