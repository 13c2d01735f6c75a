/*
 * A payload-free uFrame command, routed by TIIRootControllerBase to its TiiAddDemo hook.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TiiAddDemoCommand : ViewModelCommand
    {
    }
}
