/*
 * A uFrame view-model command with nothing in it beyond the base command.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class EnterStoryCmdCommand : ViewModelCommand
    {
    }
}
