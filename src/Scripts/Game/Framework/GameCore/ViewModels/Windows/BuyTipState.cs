/*
 * Tip screen states. The diamond panel requests BuyDiamond when diamonds run short.
 */
namespace RenleDor.AEX
{
    public enum BuyTipState
    {
        BuyDiamond,
        BuyRecord
    }
}
