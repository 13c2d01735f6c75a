/*
 * View-model command that passes no argument, just its sender.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class StartOpenBoxCmdCommand : ViewModelCommand
    {
    }
}
