using uFrame.MVVM;

namespace RenleDor.AEX
{
    /// <summary>
    /// Empty command routed by the LevelEntry controller to UpdateLevelEntry.
    /// </summary>
    public class UpdateLevelEntryCommand : ViewModelCommand
    {
    }
}
