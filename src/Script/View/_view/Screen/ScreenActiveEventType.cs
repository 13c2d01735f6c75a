/*
 * The moments before and after a screen opens, and before and after it closes.
 */
namespace RenleDor.AEX
{
    public enum ScreenActiveEventType
    {
        PreOpen,
        AfterOpen,
        PreClose,
        AfterClose
    }
}
