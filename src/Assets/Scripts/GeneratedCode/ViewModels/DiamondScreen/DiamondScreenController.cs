namespace RenleDor.AEX
{
    public class DiamondScreenController : DiamondScreenControllerBase
    {
        public DiamondScreenController()
        {
        }
    }
}
