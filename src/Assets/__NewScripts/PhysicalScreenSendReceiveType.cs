/*
 * Two-valued choice, Send or Receive, numbered 0 and 1 by declaration order.
 */
namespace RenleDor.AEX
{
    public enum PhysicalScreenSendReceiveType
    {
        Send,
        Receive
    }
}
