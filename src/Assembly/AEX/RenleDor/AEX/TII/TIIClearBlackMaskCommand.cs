/*
 * A payload-free uFrame command, routed by TIIRootControllerBase to its TIIClearBlackMask hook.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TIIClearBlackMaskCommand : ViewModelCommand
    {
    }
}
