/*
 * Argument-free view-model command; only the sender reaches its handler.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class PayForCollectBoxCmdCommand : ViewModelCommand
    {
    }
}
