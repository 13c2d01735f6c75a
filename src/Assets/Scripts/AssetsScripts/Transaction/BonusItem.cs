/*
 * Bonus kinds: diamonds, lives, unlimited lives, tickets, lighthouses and three energy colors.
 */
namespace RenleDor.AEX
{
    public enum BonusItem
    {
        Diamond,
        Life,
        UnlimitedLives,
        Ticket,
        Lighthouse,
        Energy_Blue,
        Energy_Red,
        Energy_Yellow
    }
}
