/*
 * A uFrame view-model command that declares no argument or other data.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class EnterTutorialCmdCommand : ViewModelCommand
    {
    }
}
