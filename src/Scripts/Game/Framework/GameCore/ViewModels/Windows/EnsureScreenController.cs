/*
 * This class has only a constructor; EnsureScreenControllerBase supplies its behaviour.
 */
namespace RenleDor.AEX
{
    public class EnsureScreenController : EnsureScreenControllerBase
    {
        public EnsureScreenController()
        {
        }
    }
}
