namespace RenleDor.AEX
{
    public class GameHudScreenController : GameHudScreenControllerBase
    {
        public GameHudScreenController()
        {
        }
    }
}
