/*
 * A payload-free uFrame command, routed by TIIRootControllerBase to its TiiClearDemo hook.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TiiClearDemoCommand : ViewModelCommand
    {
    }
}
