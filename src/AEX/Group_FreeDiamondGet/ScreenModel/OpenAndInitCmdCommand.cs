/*
 * An empty command sent by FreeDiamondGetScreenViewModel.ExecuteOpenAndInitCmd; it carries no
 * data.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class OpenAndInitCmdCommand : ViewModelCommand
    {
    }
}
