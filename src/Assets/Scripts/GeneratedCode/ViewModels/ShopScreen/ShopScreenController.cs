namespace RenleDor.AEX
{
    public class ShopScreenController : ShopScreenControllerBase
    {
        public ShopScreenController()
        {
        }
    }
}
