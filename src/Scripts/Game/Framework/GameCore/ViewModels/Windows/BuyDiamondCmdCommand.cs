/*
 * A marker command with no fields beyond those inherited from ViewModelCommand.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class BuyDiamondCmdCommand : ViewModelCommand
    {
    }
}
