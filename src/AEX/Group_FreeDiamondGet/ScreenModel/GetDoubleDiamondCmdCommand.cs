/*
 * An empty command sent by FreeDiamondGetScreenViewModel.ExecuteGetDoubleDiamondCmd; it carries no
 * data.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GetDoubleDiamondCmdCommand : ViewModelCommand
    {
    }
}
