namespace RenleDor.AEX
{
    public class SnailSkinScreenController : SnailSkinScreenControllerBase
    {
        public SnailSkinScreenController()
        {
        }
    }
}
