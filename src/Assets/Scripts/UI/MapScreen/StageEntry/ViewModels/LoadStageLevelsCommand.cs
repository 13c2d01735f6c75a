/*
 * Empty command routed by the StageContent controller to LoadStageLevels.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class LoadStageLevelsCommand : ViewModelCommand
    {
    }
}
