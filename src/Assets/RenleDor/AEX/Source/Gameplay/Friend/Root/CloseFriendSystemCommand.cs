/*
 * Empty command type that a friend root view model's CloseFriendSystem carries to
 * CloseFriendSystemHandler.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class CloseFriendSystemCommand : ViewModelCommand
    {
    }
}
