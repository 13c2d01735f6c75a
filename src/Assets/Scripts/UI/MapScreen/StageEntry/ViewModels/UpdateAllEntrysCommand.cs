using uFrame.MVVM;

namespace RenleDor.AEX
{
    /// <summary>
    /// Empty command routed by the StageContent controller to UpdateAllEntrys.
    /// </summary>
    public class UpdateAllEntrysCommand : ViewModelCommand
    {
    }
}
