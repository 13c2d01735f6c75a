/*
 * A payload-free uFrame command, routed by TIIRootControllerBase to its TIIClearStage hook.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TIIClearStageCommand : ViewModelCommand
    {
    }
}
