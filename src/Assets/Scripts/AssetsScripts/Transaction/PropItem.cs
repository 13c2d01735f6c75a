/*
 * Prop kinds: Life (value 0) and Ticket (value 1).
 */
namespace RenleDor.AEX
{
    public enum PropItem
    {
        Life,
        Ticket
    }
}
