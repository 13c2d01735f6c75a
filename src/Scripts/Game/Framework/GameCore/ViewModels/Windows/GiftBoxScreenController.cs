namespace RenleDor.AEX
{
    public class GiftBoxScreenController : GiftBoxScreenControllerBase
    {
        public GiftBoxScreenController()
        {
        }
    }
}
