/*
 * A payload-free uFrame command, routed by TIIRootControllerBase to its TIIAddStage hook.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class TIIAddStageCommand : ViewModelCommand
    {
    }
}
