/*
 * View-model command carrying no payload besides the sender.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class InitAfterBindCmdCommand : ViewModelCommand
    {
    }
}
