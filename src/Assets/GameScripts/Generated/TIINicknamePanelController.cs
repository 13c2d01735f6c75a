namespace RenleDor.AEX
{
    public class TIINicknamePanelController : TIINicknamePanelControllerBase
    {
        public TIINicknamePanelController()
        {
        }
    }
}
