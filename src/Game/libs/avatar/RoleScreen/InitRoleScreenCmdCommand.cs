/*
 * View-model command with no payload; handlers read only the sender.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class InitRoleScreenCmdCommand : ViewModelCommand
    {
    }
}
