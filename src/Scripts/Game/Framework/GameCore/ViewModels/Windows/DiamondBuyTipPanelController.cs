namespace RenleDor.AEX
{
    public class DiamondBuyTipPanelController : DiamondBuyTipPanelControllerBase
    {
        public DiamondBuyTipPanelController()
        {
        }
    }
}
