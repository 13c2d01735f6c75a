/*
 * View-model command carrying no argument beyond its sender.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ColletBoxCmdCommand : ViewModelCommand
    {
    }
}
