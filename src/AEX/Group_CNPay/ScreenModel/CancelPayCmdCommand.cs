/*
 * An empty command that CNPayScreenViewModel.ExecuteCancelPayCmd creates and sends.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CancelPayCmdCommand : ViewModelCommand
    {
    }
}
