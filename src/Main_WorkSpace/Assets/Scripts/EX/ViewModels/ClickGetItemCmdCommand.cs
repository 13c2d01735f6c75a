/*
 * View-model command with no argument; only the sender travels.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ClickGetItemCmdCommand : ViewModelCommand
    {
    }
}
