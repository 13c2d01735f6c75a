/*
 * A payload-free uFrame command, routed by TIIRootControllerBase to its TIIAddDialogBox hook.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TIIAddDialogBoxCommand : ViewModelCommand
    {
    }
}
