/*
 * A payload-free uFrame command, routed by TIIRootControllerBase to its TIIAddBlackMask hook.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TIIAddBlackMaskCommand : ViewModelCommand
    {
    }
}
