/*
 * A command type with no members of its own, built on ViewModelCommand.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class UpdateCmdCommand : ViewModelCommand
    {
    }
}
