/*
 * An empty command that TutorialRootViewModelBase.ExecuteFinishTutorial sends on the
 * FinishTutorial signal.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class FinishTutorialCommand : ViewModelCommand
    {
    }
}
