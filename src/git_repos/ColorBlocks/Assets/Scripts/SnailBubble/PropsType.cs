/*
 * Declares three kinds of prop, valued zero to two in order.
 */
namespace RenleDor.AEX
{
    public enum PropsType
    {
        MOVIE_TICKET,
        INFINITE_HEARTS,
        EXPLORER_TOOLS
    }
}
