/*
 * Things that can be bought: the snail shell and the newbie gift pack.
 */
namespace RenleDor.AEX
{
    public enum BuyItem
    {
        SnailShell,
        NewbieGiftPack
    }
}
