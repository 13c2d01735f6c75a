using uFrame.IOC;

namespace RenleDor.AEX
{
    public class TutorialRootController : TutorialRootControllerBase
    {
        [Inject("LevelManagerRoot")]
        public static LevelManagerViewModel LevelManagerRoot;

        public TutorialRootController()
        {
        }
    }
}
