namespace RenleDor.AEX
{
    public class GetStageSkinScreenController : GetStageSkinScreenControllerBase
    {
        public GetStageSkinScreenController()
        {
        }
    }
}
