/*
 * A command with no payload, raised by the popup's click binding.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class BindActionOnClickCmdCommand : ViewModelCommand
    {
    }
}
