/*
 * Declares two kinds of bubble, valued zero and one in order.
 */
namespace RenleDor.AEX
{
    public enum BubbleType
    {
        Prop,
        ACHIEVEMENT
    }
}
