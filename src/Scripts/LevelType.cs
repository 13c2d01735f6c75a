/*
 * Normal aliases Standard, so both equal zero; Tutorial is one.
 */
namespace RenleDor.AEX
{
    public enum LevelType
    {
        Standard,
        Tutorial,
        Normal = Standard,
    }
}
