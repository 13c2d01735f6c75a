/*
 * A uFrame view-model command type with no payload of its own.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class RefreshGiftBoxCmdCommand : ViewModelCommand
    {
    }
}
