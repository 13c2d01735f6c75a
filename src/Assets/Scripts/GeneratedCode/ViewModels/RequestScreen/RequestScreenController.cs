/*
 * Request screen controller that adds nothing to its base.
 */
namespace RenleDor.AEX
{
    public class RequestScreenController : RequestScreenControllerBase
    {
        public RequestScreenController()
        {
        }
    }
}
