/*
 * An empty command sent by FreeDiamondGetScreenViewModel.ExecuteOnlyGetFreeDiamondCmd; it carries
 * no data.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class OnlyGetFreeDiamondCmdCommand : ViewModelCommand
    {
    }
}
