using uFrame.MVVM;

namespace RenleDor.AEX
{
    /// <summary>
    /// A uFrame view-model command with no members beyond the base command.
    /// </summary>
    public class UpdateAllStageCommand : ViewModelCommand
    {
    }
}
