namespace RenleDor.AEX
{
    public class ShopSubScreenController : ShopSubScreenControllerBase
    {
        public ShopSubScreenController()
        {
        }
    }
}
