namespace RenleDor.AEX
{
    public class RoleScreenController : RoleScreenControllerBase
    {
        public RoleScreenController()
        {
        }
    }
}
