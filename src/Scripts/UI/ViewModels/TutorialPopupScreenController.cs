namespace RenleDor.AEX
{
    public class TutorialPopupScreenController : TutorialPopupScreenControllerBase
    {
        public TutorialPopupScreenController()
        {
        }
    }
}
