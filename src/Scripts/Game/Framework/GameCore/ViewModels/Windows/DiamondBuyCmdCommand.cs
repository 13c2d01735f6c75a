/*
 * DiamondBuyTipPanelControllerBase's handler receives this command and passes its Sender on.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class DiamondBuyCmdCommand : ViewModelCommand
    {
    }
}
