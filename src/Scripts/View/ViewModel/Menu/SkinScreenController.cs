/*
 * Adds nothing to the base class, so all registration behavior comes from
 * SkinScreenControllerBase.
 */
namespace RenleDor.AEX
{
    public class SkinScreenController : SkinScreenControllerBase
    {
        public SkinScreenController()
        {
        }
    }
}
