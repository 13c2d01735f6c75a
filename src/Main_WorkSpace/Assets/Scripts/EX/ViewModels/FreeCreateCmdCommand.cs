/*
 * Argument-free view-model command; the handler reads just the sender.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class FreeCreateCmdCommand : ViewModelCommand
    {
    }
}
