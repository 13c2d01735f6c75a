namespace RenleDor.AEX
{
    public class SnailSkinItemController : SnailSkinItemControllerBase
    {
        public SnailSkinItemController()
        {
        }
    }
}
