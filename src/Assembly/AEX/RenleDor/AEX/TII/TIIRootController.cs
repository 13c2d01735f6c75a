namespace RenleDor.AEX
{
    public class TIIRootController : TIIRootControllerBase
    {
        public TIIRootController()
        {
        }
    }
}
