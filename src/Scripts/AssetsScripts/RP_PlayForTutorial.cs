/*
 * Concrete tutorial class that adds only an empty constructor to RP_PlayForTutorialBase.
 */
namespace RenleDor.AEX
{
    public class RP_PlayForTutorial : RP_PlayForTutorialBase
    {
        public RP_PlayForTutorial()
        {
        }
    }
}
