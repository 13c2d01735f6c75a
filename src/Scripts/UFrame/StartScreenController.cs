namespace RenleDor.AEX
{
    public class StartScreenController : StartScreenControllerBase
    {
        public StartScreenController()
        {
        }
    }
}
