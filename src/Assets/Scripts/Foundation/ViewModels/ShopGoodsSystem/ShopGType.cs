/*
 * Four shop price kinds, numbered 0 to 3 in declaration order.
 */
namespace RenleDor.AEX
{
    public enum ShopGType
    {
        Diamond,
        Dollar,
        CN,
        Ads
    }
}
