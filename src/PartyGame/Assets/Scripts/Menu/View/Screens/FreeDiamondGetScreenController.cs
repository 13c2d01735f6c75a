namespace RenleDor.AEX
{
    public class FreeDiamondGetScreenController : FreeDiamondGetScreenControllerBase
    {
        public FreeDiamondGetScreenController()
        {
        }
    }
}
