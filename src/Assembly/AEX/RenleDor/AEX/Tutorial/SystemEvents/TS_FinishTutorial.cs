/*
 * An empty marker type with no members, so only its type can set it apart.
 */
namespace RenleDor.AEX
{
    public class TS_FinishTutorial
    {
    }
}
