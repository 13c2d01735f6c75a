/*
 * Pay item kinds; MaxLivesLimition is the only member, with value 0.
 */
namespace RenleDor.AEX
{
    public enum PayItem
    {
        MaxLivesLimition
    }
}
