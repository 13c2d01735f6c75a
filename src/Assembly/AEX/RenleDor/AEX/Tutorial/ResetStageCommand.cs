/*
 * An empty command that TutorialRootViewModelBase.ExecuteResetStage publishes on the ResetStage
 * signal.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ResetStageCommand : ViewModelCommand
    {
    }
}
