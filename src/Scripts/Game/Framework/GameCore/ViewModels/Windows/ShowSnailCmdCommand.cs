/*
 * A ViewModelCommand with no members of its own, so sending it carries only what the base class
 * holds.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ShowSnailCmdCommand : ViewModelCommand
    {
    }
}
