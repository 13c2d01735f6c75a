namespace RenleDor.AEX
{
    public class RestartScreenController : RestartScreenControllerBase
    {
        public RestartScreenController()
        {
        }
    }
}
