/*
 * Declares a uFrame view-model command with no fields of its own, so sending it carries only the
 * signal itself.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class OpenFriendSystemCommand : ViewModelCommand
    {
    }
}
