namespace RenleDor.AEX
{
    public class BubbleUISceneController : BubbleUISceneControllerBase
    {
        public BubbleUISceneController()
        {
        }
    }
}
