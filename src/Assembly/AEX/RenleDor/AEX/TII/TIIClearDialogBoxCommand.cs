/*
 * A payload-free uFrame command, routed by TIIRootControllerBase to its TIIClearDialogBox hook.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TIIClearDialogBoxCommand : ViewModelCommand
    {
    }
}
