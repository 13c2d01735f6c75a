namespace RenleDor.AEX
{
    public class FriendRootController : FriendRootControllerBase
    {
        public FriendRootController()
        {
        }
    }
}
